// Stand-in of the Unity engine: the frame loop. The host (stubs/Player) and the tests call
// RunFrame; one call is one frame: answers of web requests land, queued scene loads happen,
// Start for behaviours not yet started, Update, coroutines and
// Invoke calls that are due, LateUpdate, end-of-frame waits, deferred destroys; then game time
// advances by FrameSeconds.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineLoop
    {
        const float DefaultFrameSeconds = 1f / 30f;

        internal sealed class Invocation
        {
            public MonoBehaviour Target;
            public string Method;
            public double Due;
            public int NotBeforeFrame;
            public float Repeat;
        }

        internal static readonly List<Behaviour> s_Behaviours = new List<Behaviour>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<Invocation> s_Invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, double>> s_Destroys = new List<KeyValuePair<Object, double>>();

        internal static int CurrentFrame;
        internal static bool InFrame;
        internal static bool InEndOfFrame;

        /// <summary>Time.deltaTime of one frame, in seconds of game time.</summary>
        public static float FrameSeconds { get; set; } = DefaultFrameSeconds;

        /// <summary>Raised by SceneManager.LoadScene(Async) with the scene's name, before sceneLoaded.</summary>
        public static event Action<string> SceneLoading;

        internal static void RaiseSceneLoading(string name) { SceneLoading?.Invoke(name); }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++) RunFrame();
        }

        public static void RunFrame()
        {
            CurrentFrame++;
            InFrame = true;
            try
            {
                Networking.HttpTransport.LandRequests();
                SceneManager.RunPendingLoads();
                RunStarts();
                // Unlike Unity's player loop, this frame has no FixedUpdate or physics step, so
                // FixedUpdate methods on behaviours are never called.
                foreach (var b in LiveBehaviours()) if (b.m_Started && b.m_Live) b.OnUpdate();
                PollCoroutines(false);
                RunInvokes();
                foreach (var b in LiveBehaviours()) if (b.m_Started && b.m_Live) b.OnLateUpdate();
                InEndOfFrame = true;
                PollCoroutines(true);
                InEndOfFrame = false;
                RunDestroys();
            }
            finally
            {
                InFrame = false;
                InEndOfFrame = false;
                Input.EndFrame();
                Time.AdvanceFrame(FrameSeconds);
            }
        }

        /// <summary>Tests: destroys every object, clears the scenes, puts time back to 0.</summary>
        public static void Reset()
        {
            foreach (var go in GameObject.AllGameObjects())
                if (go && go.transform.parent == null)
                {
                    try { Object.DestroyNow(go); }
                    catch (Exception e) { Debug.LogException(e); }
                }
            GameObject.ForgetAll();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Destroys.Clear();
            Networking.HttpTransport.Forget();
            SceneManager.ResetScenes();
            CurrentFrame = 0;
            FrameSeconds = DefaultFrameSeconds;
            Time.ResetTime();
        }

        internal static void Register(Behaviour b)
        {
            if (b.m_Registered) return;
            b.m_Registered = true;
            s_Behaviours.Add(b);
        }

        static Behaviour[] LiveBehaviours()
        {
            s_Behaviours.RemoveAll(b => b.m_Destroyed || b.m_DestroyCalled);
            return s_Behaviours.Where(b => b.m_Live).ToArray();
        }

        static void RunStarts()
        {
            for (int round = 0; round < 100; round++)
            {
                var pending = s_Behaviours.Where(b => b.m_Live && !b.m_Started && !b.m_Destroyed).ToArray();
                if (pending.Length == 0) return;
                foreach (var b in pending)
                {
                    if (b.m_Started || !b.m_Live) continue;
                    b.m_Started = true;
                    b.OnStart();
                }
            }
        }

        static void PollCoroutines(bool endOfFrame)
        {
            s_Coroutines.RemoveAll(c => c.m_Done);
            foreach (var c in s_Coroutines.ToArray()) c.Poll(endOfFrame);
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
        {
            s_Invokes.Add(new Invocation
            {
                Target = target, Method = method, Due = Time.s_Time + Math.Max(0f, time),
                NotBeforeFrame = CurrentFrame + (InFrame ? 1 : 0), Repeat = repeat,
            });
        }

        internal static void CancelInvokes(MonoBehaviour target, string method)
        {
            s_Invokes.RemoveAll(i => i.Target == (object)target && (method == null || i.Method == method));
        }

        internal static bool IsInvoking(MonoBehaviour target, string method)
        {
            return s_Invokes.Any(i => i.Target == (object)target && (method == null || i.Method == method));
        }

        static void RunInvokes()
        {
            foreach (var inv in s_Invokes.ToArray())
            {
                if (!s_Invokes.Contains(inv)) continue;
                if (!inv.Target) { s_Invokes.Remove(inv); continue; }
                if (CurrentFrame < inv.NotBeforeFrame || Time.s_Time + 1e-6 < inv.Due) continue;
                if (inv.Repeat >= 0f)
                {
                    inv.Due += inv.Repeat;
                    inv.NotBeforeFrame = CurrentFrame + 1;
                }
                else s_Invokes.Remove(inv);
                Messages.Invoke(inv.Target, inv.Method, null);
            }
        }

        // ---- deferred destroy ----
        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_Destroys.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + Math.Max(0f, delay)));
        }

        static void RunDestroys()
        {
            foreach (var d in s_Destroys.ToArray())
            {
                if (Time.s_Time + 1e-6 < d.Value) continue;
                s_Destroys.Remove(d);
                Object.DestroyNow(d.Key);
            }
        }
    }
}
