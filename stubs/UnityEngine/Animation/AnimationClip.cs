// Stand-in of the Unity engine: animation clips, curves and the legacy Animation component. A
// curve evaluates its keys (Hermite, as Unity); clips keep their length and events; nothing moves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    [Serializable]
    public struct Keyframe
    {
        public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
        public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
        public float time { get; set; }
        public float value { get; set; }
        public float inTangent { get; set; }
        public float outTangent { get; set; }
    }

    [Serializable]
    public class AnimationCurve
    {
        List<Keyframe> m_Keys;

        public AnimationCurve() { m_Keys = new List<Keyframe>(); }
        public AnimationCurve(params Keyframe[] keys) { m_Keys = (keys ?? new Keyframe[0]).OrderBy(k => k.time).ToList(); }

        public int length => m_Keys.Count;
        public Keyframe this[int index] => m_Keys[index];

        public float Evaluate(float time)
        {
            if (m_Keys.Count == 0) return 0f;
            if (time <= m_Keys[0].time) return m_Keys[0].value;
            var last = m_Keys[m_Keys.Count - 1];
            if (time >= last.time) return last.value;
            int i = 1;
            while (m_Keys[i].time < time) i++;
            Keyframe a = m_Keys[i - 1], b = m_Keys[i];
            float dt = b.time - a.time;
            float t = (time - a.time) / dt;
            float t2 = t * t, t3 = t2 * t;
            return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * a.outTangent * dt + (-2 * t3 + 3 * t2) * b.value + (t3 - t2) * b.inTangent * dt;
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            // Equal start and end times are not special-cased here: Unity gives a one-key curve
            // for them, while this divides by zero for the tangent.
            float tangent = (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, tangent), new Keyframe(timeEnd, valueEnd, tangent, 0f));
        }

    }

    public sealed class AnimationEvent
    {
        public float time { get; set; }
        public string functionName { get; set; }
        public float floatParameter { get; set; }
    }

    public sealed class AnimationClip : Motion
    {
        readonly List<AnimationEvent> m_Events = new List<AnimationEvent>();

        /// <summary>
        /// Settable here, unlike Unity, where a clip's length is read-only and follows its curves.
        /// </summary>
        public float length { get; set; }
        public float frameRate { get; set; } = 60f;
        public WrapMode wrapMode { get; set; }
        public AnimationEvent[] events { get => m_Events.ToArray(); set { m_Events.Clear(); if (value != null) m_Events.AddRange(value); } }

    }

    public class Motion : Object { }

    public sealed class AnimationState
    {
        internal AnimationState(AnimationClip clip, string name) { this.clip = clip; this.name = name; }
        public AnimationClip clip { get; }
        public string name { get; set; }
        public bool enabled { get; set; }
        public float time { get; set; }
        public float speed { get; set; } = 1f;
        public float length => clip != null ? clip.length : 0f;
        public float normalizedTime { get => length > 0f ? time / length : 0f; set => time = value * length; }
        public WrapMode wrapMode { get; set; }
        public int layer { get; set; }
    }

    /// <summary>The legacy Animation component: plays clips by name on game time.</summary>
    public sealed class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> m_States = new List<AnimationState>();
        AnimationState m_Playing;
        double m_PlayStart;

        public AnimationClip clip { get; set; }
        public WrapMode wrapMode { get; set; }

        public AnimationState this[string name] => m_States.FirstOrDefault(s => s.name == name);

        AnimationState StateOf(string name)
        {
            var s = this[name];
            // Only the component's own clip can become a state here; Unity also plays clips added
            // to the component under other names.
            if (s == null && clip != null && clip.name == name) { s = new AnimationState(clip, name); m_States.Add(s); }
            return s;
        }

        public bool Play() { return clip != null && Play(clip.name); }
        /// <summary>
        /// The mode is ignored here; in Unity it decides which other states stop.
        /// </summary>
        public bool Play(PlayMode mode) { return Play(); }
        public bool Play(string animation)
        {
            var s = StateOf(animation);
            if (s == null) return false;
            m_Playing = s;
            s.enabled = true;
            // The state's time, and so its normalizedTime, stays 0 from here on; Unity advances
            // both while the state plays.
            s.time = 0f;
            m_PlayStart = Time.s_Time;
            return true;
        }
        public bool Play(string animation, PlayMode mode) { return Play(animation); }

        public bool isPlaying => m_Playing != null && IsPlaying(m_Playing.name);

        public bool IsPlaying(string name)
        {
            if (m_Playing == null || m_Playing.name != name) return false;
            var mode = m_Playing.wrapMode != WrapMode.Default ? m_Playing.wrapMode : wrapMode;
            if (mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever) return true;
            return (Time.s_Time - m_PlayStart) * m_Playing.speed < m_Playing.length;
        }

        public void Stop() { if (m_Playing != null) m_Playing.enabled = false; m_Playing = null; }
        public void Stop(string name) { if (m_Playing != null && m_Playing.name == name) Stop(); }

        public IEnumerator GetEnumerator() { return m_States.ToList().GetEnumerator(); }
    }
}
