// Stand-in of the Unity engine: coroutines and the yield instructions they wait on. Waits run on
// game time (EngineLoop advances it frame by frame).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        double m_Until = -1;
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        public override bool keepWaiting
        {
            get
            {
                // Unity measures this wait on the real-time clock; here the deadline is read from
                // Time.s_UnscaledTime, which moves only as the frame loop runs.
                if (m_Until < 0) m_Until = Time.s_UnscaledTime + waitTime;
                if (Time.s_UnscaledTime + 1e-6 < m_Until) return true;
                m_Until = -1;
                return false;
            }
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => !m_Predicate();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => m_Predicate();
    }

    public class AsyncOperation : YieldInstruction
    {
        bool m_IsDone;
        /// <summary>
        /// Unity exposes progress and priority as public properties; here progress is only stored
        /// through SetProgress and cannot be read, and there is no priority.
        /// </summary>
        float m_Progress;
        Action<AsyncOperation> m_Completed;

        public bool isDone => m_IsDone;
        /// <summary>
        /// In Unity, false keeps a scene load at progress 0.9 with isDone false; nothing in this
        /// class reads the flag.
        /// </summary>
        public bool allowSceneActivation { get; set; } = true;

        public event Action<AsyncOperation> completed
        {
            add { if (m_IsDone) value(this); else m_Completed += value; }
            remove { m_Completed -= value; }
        }

        internal void SetProgress(float value) { m_Progress = value; }

        internal void SetDone()
        {
            if (m_IsDone) return;
            m_IsDone = true;
            var c = m_Completed;
            m_Completed = null;
            c?.Invoke(this);
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        enum Wait { Frame, Seconds, EndOfFrame, Custom, Routine, Async }

        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal string m_MethodName;
        readonly Coroutine m_Parent;        // set when this runs a nested IEnumerator for m_Parent
        Coroutine m_Child;
        List<Coroutine> m_Waiters;
        internal bool m_Done;
        bool m_Stepping;
        Wait m_Wait;
        int m_ResumeFrame;
        double m_ResumeTime;
        object m_WaitOn;

        Coroutine(MonoBehaviour owner, IEnumerator routine, Coroutine parent)
        {
            m_Owner = owner;
            m_Routine = routine;
            m_Parent = parent;
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, Coroutine parent)
        {
            var co = new Coroutine(owner, routine, parent);
            owner.m_Coroutines.Add(co);
            EngineLoop.s_Coroutines.Add(co);
            co.Step();
            return co;
        }

        internal void Stop()
        {
            if (m_Done) return;
            m_Done = true;
            m_Owner.m_Coroutines.Remove(this);
            m_Child?.Stop();
        }

        void Finish()
        {
            m_Done = true;
            m_Owner.m_Coroutines.Remove(this);
            if (m_Parent != null && m_Parent.m_Child == this)
            {
                m_Parent.m_Child = null;
                if (!m_Parent.m_Done) m_Parent.Step();
            }
            if (m_Waiters != null)
                foreach (var w in m_Waiters.ToArray())
                    if (!w.m_Done && w.m_Wait == Wait.Routine && w.m_WaitOn == this) w.Step();
        }

        /// <summary>Called by the frame loop: resumes the routine if what it waits on is over.</summary>
        internal void Poll(bool endOfFrame)
        {
            if (m_Done || m_Stepping) return;
            if (!m_Owner || !m_Owner.gameObject.activeInHierarchy) { Stop(); return; }
            if (EngineLoop.CurrentFrame < m_ResumeFrame) return;
            switch (m_Wait)
            {
                case Wait.EndOfFrame: if (!endOfFrame) return; break;
                case Wait.Frame: if (endOfFrame) return; break;
                case Wait.Seconds: if (endOfFrame || Time.s_Time + 1e-6 < m_ResumeTime) return; break;
                case Wait.Custom: if (endOfFrame || ((CustomYieldInstruction)m_WaitOn).keepWaiting) return; break;
                case Wait.Async: if (endOfFrame || !((AsyncOperation)m_WaitOn).isDone) return; break;
                case Wait.Routine: return;
            }
            Step();
        }

        void Step()
        {
            m_Stepping = true;
            try
            {
                while (!m_Done)
                {
                    bool more;
                    try { more = m_Routine.MoveNext(); }
                    catch (Exception e)
                    {
                        Debug.LogException(e, m_Owner);
                        more = false;
                    }
                    if (m_Done) return;
                    if (!more) { Finish(); return; }
                    if (!Setup(m_Routine.Current)) return;
                }
            }
            finally { m_Stepping = false; }
        }

        /// <summary>Sets what the routine waits on; true when it may go on at once.</summary>
        bool Setup(object current)
        {
            m_WaitOn = current;
            int next = EngineLoop.CurrentFrame + 1;
            switch (current)
            {
                case null:
                    m_Wait = Wait.Frame; m_ResumeFrame = next; return false;
                case WaitForSeconds s:
                    m_Wait = Wait.Seconds; m_ResumeFrame = next; m_ResumeTime = Time.s_Time + s.m_Seconds; return false;
                case WaitForEndOfFrame _:
                    m_Wait = Wait.EndOfFrame;
                    m_ResumeFrame = EngineLoop.InFrame && !EngineLoop.InEndOfFrame ? EngineLoop.CurrentFrame : next;
                    return false;
                case Coroutine c:
                    if (c.m_Done) return true;
                    m_Wait = Wait.Routine;
                    (c.m_Waiters ?? (c.m_Waiters = new List<Coroutine>())).Add(this);
                    return false;
                case AsyncOperation op:
                    m_Wait = Wait.Async; m_ResumeFrame = next; return false;
                case CustomYieldInstruction y:
                    if (!y.keepWaiting) return true;
                    m_Wait = Wait.Custom; m_ResumeFrame = next; return false;
                case IEnumerator e:
                    var child = Start(m_Owner, e, this);
                    if (child.m_Done) return true;
                    m_Child = child;
                    m_Wait = Wait.Routine;
                    return false;
                default:
                    m_Wait = Wait.Frame; m_ResumeFrame = next; return false;
            }
        }
    }
}
