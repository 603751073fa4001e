// Replacement of UniRx: a coroutine on MainThreadDispatcher behind a subscription. Disposing the
// subscription stops the coroutine (and whatever it waits on) and runs its OnCancel, unless it
// has already finished.
using System;
using System.Collections;
using UnityEngine;

namespace UniRx
{
    sealed class MainThreadRoutine : IDisposable
    {
        Coroutine coroutine;
        volatile bool disposed;
        bool finished;

        public bool IsDisposed { get { return disposed; } }

        /// <summary>What a stopped coroutine leaves to undo (a request to abort).</summary>
        public Action OnCancel { get; set; }

        public static MainThreadRoutine Start(Func<MainThreadRoutine, IEnumerator> body)
        {
            var routine = new MainThreadRoutine();
            var coroutine = MainThreadDispatcher.StartCoroutine(body(routine));
            if (!routine.finished)
            {
                if (routine.disposed) MainThreadDispatcher.StopRoutine(coroutine);
                else routine.coroutine = coroutine;
            }
            return routine;
        }

        /// <summary>Called by the coroutine before it hands on its last notifications.</summary>
        public void Finish()
        {
            finished = true;
            coroutine = null;
        }

        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            var running = coroutine;
            coroutine = null;
            if (finished) return;
            Action stop = () =>
            {
                if (running != null) MainThreadDispatcher.StopRoutine(running);
                if (OnCancel != null) OnCancel();
            };
            if (MainThreadDispatcher.IsMainThread) stop();
            else MainThreadDispatcher.Post(stop);
        }
    }
}
