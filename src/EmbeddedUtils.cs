/*
 * Data holders that pair an AudioClip with its AssetBundle, or with a serializable string key.
 */
using System;
using UnityEngine;

public class AudioLoadInfo
{
    public AudioClip AudioClip;
    public AssetBundle AssetBundle;
}

[Serializable]
public class EmbeddedAudioClip
{
    public string Key;
    public AudioClip AudioClip;
}
