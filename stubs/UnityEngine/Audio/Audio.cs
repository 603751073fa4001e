// Stand-in of the Unity engine: audio. Nothing is heard: sources keep their settings, and a clip
// from downloaded data keeps its name and bytes.
using System;
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine
{
    public enum AudioType { UNKNOWN = 0, ACC = 1, AIFF = 2, IT = 10, MOD = 12, MPEG = 13, OGGVORBIS = 14, S3M = 17, WAV = 20, XM = 21, XMA = 22, VAG = 23, AUDIOQUEUE = 24 }
    public enum AudioDataLoadState { Unloaded = 0, Loading = 1, Loaded = 2, Failed = 3 }

    public sealed class AudioClip : Object
    {
        byte[] m_Data;

        internal static AudioClip FromData(string name, byte[] data) { return new AudioClip { name = name, m_Data = data }; }

        public float length => 0f;
        public int samples => 0;
        public int channels => 0;
        public int frequency => 0;
        public AudioDataLoadState loadState => m_Data != null ? AudioDataLoadState.Loaded : AudioDataLoadState.Unloaded;
        public bool LoadAudioData() { return true; }
        public bool UnloadAudioData() { return true; }
    }

    public sealed class AudioSource : Behaviour
    {
        float m_Volume = 1f;

        public AudioClip clip { get; set; }
        public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float time { get; set; }
        public int priority { get; set; } = 128;
        public float spatialBlend { get; set; }
        public AudioMixerGroup outputAudioMixerGroup { get; set; }
        public bool isPlaying => false;

        public void Play() { }
        public void Play(ulong delay) { }
        public void PlayDelayed(float delay) { }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public void Stop() { }
        public void Pause() { }
        public void UnPause() { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}

namespace UnityEngine.Audio
{
    public sealed class AudioMixer : Object
    {
        readonly Dictionary<string, float> m_Values = new Dictionary<string, float>();
        public AudioMixerGroup outputAudioMixerGroup { get; set; }

        public bool SetFloat(string name, float value) { m_Values[name] = value; return true; }
        public bool ClearFloat(string name) { return m_Values.Remove(name); }

        /// <summary>A value never set reads as 0, as an exposed parameter left at its default of 0 dB.</summary>
        public bool GetFloat(string name, out float value)
        {
            if (m_Values.TryGetValue(name, out value)) return true;
            value = 0f;
            return true;
        }

        public AudioMixerGroup[] FindMatchingGroups(string subPath) { return new AudioMixerGroup[0]; }
        public AudioMixerSnapshot FindSnapshot(string name) { return null; }
    }

    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer { get; internal set; }
    }

    public class AudioMixerSnapshot : Object
    {
        public AudioMixer audioMixer { get; internal set; }
        public void TransitionTo(float timeToReach) { }
    }
}
