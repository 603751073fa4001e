/*
 * Builds Android jar and persistent-data paths, and converts between linear 0..1 volume and mixer
 * decibels.
 */
using System.IO;
using UnityEngine;

public static class AudioUtil
{
    public static string GetStreamingPath(string name)
    {
        return "jar:file://" + Application.dataPath + "!/assets/" + name;
    }

    public static string GetPersistentPath(string name)
    {
        return "file:///" + Path.Combine(Application.persistentDataPath, name);
    }

    public static float VolumeToDb(float volume)
    {
        // The 0.0001 floor gives -80 dB; 0.5 gives about -6 dB.
        return Mathf.Log10(Mathf.Clamp(volume, 0.0001f, 1f)) * 20;
    }

    public static float DbToVolume(float db)
    {
        return Mathf.Pow(10f, db / 20f);
    }

    public static float DuckToDb(float duckValue)
    {
        return Mathf.Lerp(-80f, 0f, Mathf.Clamp01(duckValue));
    }
}
