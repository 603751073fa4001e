// Replacement of UniRx: the main-thread dispatcher. A MonoBehaviour of the engine stand-in whose
// Update runs, once a frame, the work other threads post to the main thread and the timed work of
// the main-thread schedulers (game time, see Scheduler); coroutines of Observable.FromCoroutine
// and the like run on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

namespace UniRx
{
    public sealed class MainThreadDispatcher : MonoBehaviour
    {
        struct Timed
        {
            public double Due;
            public bool Unscaled;
            public long Order;
            public Action Run;
        }

        // Time.time is a float that grows by a frame's seconds: a due time this close counts as
        // reached, so a timer of n frames' length fires on the n-th frame and not one later.
        const double Tolerance = 1e-4;

        static readonly object gate = new object();
        static readonly Queue<Action> posted = new Queue<Action>();
        static readonly List<Timed> timed = new List<Timed>();
        static long order;
        static MainThreadDispatcher instance;
        static Thread mainThread;

        public static bool IsInitialized { get { return instance != null; } }

        internal static bool IsMainThread
        {
            get { return instance != null && Thread.CurrentThread == mainThread; }
        }

        /// <summary>Creates the dispatcher's object unless it is alive.</summary>
        public static void Initialize()
        {
            if (instance != null) return;
            var go = new GameObject("MainThreadDispatcher");
            var dispatcher = go.AddComponent<MainThreadDispatcher>();
            dispatcher.Adopt();
        }

        /// <summary>Runs the action now on the main thread, else on the dispatcher's next Update.</summary>
        public static void Send(Action action)
        {
            if (IsMainThread) Run(action);
            else Post(action);
        }

        /// <summary>Runs the action in the dispatcher's Update (this frame's or the next).</summary>
        public static void Post(Action action)
        {
            lock (gate) posted.Enqueue(action);
        }

        public new static Coroutine StartCoroutine(IEnumerator routine)
        {
            Initialize();
            return ((MonoBehaviour)instance).StartCoroutine(routine);
        }

        internal static void StopRoutine(Coroutine routine)
        {
            if (routine != null && instance != null) instance.StopCoroutine(routine);
        }

        internal static void ScheduleAt(double due, bool unscaled, Action action)
        {
            lock (gate) timed.Add(new Timed { Due = due, Unscaled = unscaled, Order = order++, Run = action });
        }

        internal static double Now(bool unscaled)
        {
            return unscaled ? Time.unscaledTime : Time.time;
        }

        void Adopt()
        {
            if (instance != null && instance != this) return;
            if ((object)instance != null && (object)instance != this)
            {
                // The last dispatcher was destroyed without its OnDestroy: its work goes with it.
                lock (gate)
                {
                    posted.Clear();
                    timed.Clear();
                }
            }
            instance = this;
            mainThread = Thread.CurrentThread;
            DontDestroyOnLoad(gameObject);
        }

        void Awake()
        {
            if (instance != null && instance != this) Destroy(gameObject);
            else Adopt();
        }

        void Update()
        {
            mainThread = Thread.CurrentThread;
            Action[] now;
            lock (gate)
            {
                now = posted.ToArray();
                posted.Clear();
            }
            foreach (var action in now) Run(action);

            double scaled = Now(false), unscaled = Now(true);
            var due = new List<Timed>();
            lock (gate)
            {
                timed.RemoveAll(t =>
                {
                    if (t.Due > (t.Unscaled ? unscaled : scaled) + Tolerance) return false;
                    due.Add(t);
                    return true;
                });
            }
            due.Sort((a, b) => a.Due != b.Due ? a.Due.CompareTo(b.Due) : a.Order.CompareTo(b.Order));
            foreach (var t in due)
            {
                if (instance != this) break;
                Run(t.Run);
            }
        }

        void OnDestroy()
        {
            if (instance != this) return;
            instance = null;
            lock (gate)
            {
                posted.Clear();
                timed.Clear();
            }
        }

        static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}
