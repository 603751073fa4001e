// Stand-in of the Unity engine: audio. Nothing is heard: sources keep their settings, and a clip
// from downloaded data keeps its name and bytes.
using System;
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine
{
    public enum AudioType { UNKNOWN = 0, ACC = 1, AIFF = 2, IT = 10, MOD = 12, MPEG = 13, OGGVORBIS = 14, S3M = 17, WAV = 20, XM = 21, XMA = 22, VAG = 23, AUDIOQUEUE = 24 }

    public sealed class AudioClip : Object
    {
        /// <summary>A clip made from downloaded data: it keeps the name; the sound is not decoded.</summary>
        internal static AudioClip FromData(string name, byte[] data) { return new AudioClip { name = name }; }

        public float length => 0f;
    }

    public sealed class AudioSource : Behaviour
    {
        float m_Volume = 1f;

        public AudioClip clip { get; set; }
        public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float time { get; set; }
        public AudioMixerGroup outputAudioMixerGroup { get; set; }
        public bool isPlaying => false;

        public void Play() { }
        public void Play(ulong delay) { }
        public void Stop() { }
        public void Pause() { }
        public void UnPause() { }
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

        /// <summary>A value never set reads as 0, as an exposed parameter left at its default of 0 dB.</summary>
        public bool GetFloat(string name, out float value)
        {
            if (m_Values.TryGetValue(name, out value)) return true;
            value = 0f;
            return true;
        }

    }

    public class AudioMixerGroup : Object
    {
    }

}
