// Stand-in of the Unity engine: ParticleSystem. Nothing is emitted or drawn; a system keeps its
// settings and plays for its duration (or until stopped, when it loops) on game time.
using System;

namespace UnityEngine
{
    public enum ParticleSystemScalingMode { Hierarchy = 0, Local = 1, Shape = 2 }
    public enum ParticleSystemSimulationSpace { Local = 0, World = 1, Custom = 2 }
    public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }

    public sealed class ParticleSystem : Component
    {
        internal float m_Duration = 5f;
        internal bool m_Loop = true;
        internal float m_SimulationSpeed = 1f;
        bool m_Playing;
        bool m_Paused;
        double m_Start;

        public struct MinMaxCurve
        {
            public MinMaxCurve(float constant) { this.constant = constant; }
            public float constant { get; set; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }

        public struct MainModule
        {
            readonly ParticleSystem m_System;
            internal MainModule(ParticleSystem system) { m_System = system; }
            public bool loop { get => m_System.m_Loop; set => m_System.m_Loop = value; }
            public ParticleSystemScalingMode scalingMode { get => m_System.scalingMode; set => m_System.scalingMode = value; }
            public ParticleSystemSimulationSpace simulationSpace { get => m_System.simulationSpace; set => m_System.simulationSpace = value; }
            /// <summary>
            /// Stored in the struct value only: main returns a new MainModule on each read, so a
            /// value set through ps.main reads back false, while in Unity it changes the system's
            /// setting.
            /// </summary>
            public bool playOnAwake { get; set; }
        }

        public MainModule main => new MainModule(this);
        public ParticleSystemScalingMode scalingMode { get; set; }
        public ParticleSystemSimulationSpace simulationSpace { get; set; }
        public bool loop { get => m_Loop; set => m_Loop = value; }
        /// <summary>
        /// Keeps growing while a looping system plays; Unity's time wraps to stay within the
        /// duration.
        /// </summary>
        public float time => m_Playing ? (float)((Time.s_Time - m_Start) * m_SimulationSpeed) : 0f;

        public bool isPlaying => m_Playing && !m_Paused && (m_Loop || time < m_Duration);

        public void Play() { Play(true); }
        public void Play(bool withChildren)
        {
            if (!m_Paused) m_Start = Time.s_Time;
            m_Playing = true;
            m_Paused = false;
            if (withChildren) foreach (var c in Children()) c.Play(false);
        }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { Stop(withChildren, ParticleSystemStopBehavior.StopEmitting); }
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            m_Playing = false;
            m_Paused = false;
            if (withChildren) foreach (var c in Children()) c.Stop(false, stopBehavior);
        }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren)
        {
            if (m_Playing) m_Paused = true;
            if (withChildren) foreach (var c in Children()) c.Pause(false);
        }
        /// <summary>
        /// Both overloads do nothing here, since no particles exist; in Unity, Clear removes the
        /// system's live particles.
        /// </summary>
        public void Clear() { }
        public void Clear(bool withChildren) { }
        public void Simulate(float t) { Simulate(t, true, true); }
        public void Simulate(float t, bool withChildren) { Simulate(t, withChildren, true); }
        /// <summary>
        /// restart is ignored, and the time is always set to t from now; in Unity, passing false
        /// advances by t from the current time instead.
        /// </summary>
        public void Simulate(float t, bool withChildren, bool restart)
        {
            m_Playing = true;
            m_Paused = true;
            m_Start = Time.s_Time - t / (m_SimulationSpeed == 0f ? 1f : m_SimulationSpeed);
            if (withChildren) foreach (var c in Children()) c.Simulate(t, false, restart);
        }

        ParticleSystem[] Children() { return Array.FindAll(GetComponentsInChildren<ParticleSystem>(true), p => p != this); }
    }

}
