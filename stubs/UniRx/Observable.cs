// Replacement of UniRx: the sequences the game starts (Observable.FromCoroutine, Timer,
// TimerFrame, Interval, EveryUpdate, Start). Time and frame based ones run on the engine's frame
// loop through MainThreadDispatcher; Start runs its work on a pool thread. Handed on to
// System.Reactive wherever it does the work.
extern alias Rx;
using System;
using System.Collections;
using UnityEngine;
using Rx::System.Reactive.Concurrency;
using RxObservable = Rx::System.Reactive.Linq.Observable;

namespace UniRx
{
    public static partial class Observable
    {
        /// <summary>
        /// Runs the coroutine on MainThreadDispatcher for each subscription: one Unit when it ends
        /// (with publishEveryYield, one at each yield instead), then completion; an exception it
        /// throws is the error. Disposing stops it.
        /// </summary>
        public static IObservable<Unit> FromCoroutine(Func<IEnumerator> coroutine, bool publishEveryYield = false)
        {
            return RxObservable.Create<Unit>(observer =>
                MainThreadRoutine.Start(routine => RunCoroutine(coroutine(), observer, publishEveryYield, routine)));
        }

        static IEnumerator RunCoroutine(IEnumerator body, IObserver<Unit> observer, bool publishEveryYield, MainThreadRoutine routine)
        {
            while (true)
            {
                bool more;
                try
                {
                    more = body.MoveNext();
                }
                catch (Exception e)
                {
                    routine.Finish();
                    if (!routine.IsDisposed) observer.OnError(e);
                    yield break;
                }
                if (routine.IsDisposed) yield break;
                if (!more) break;
                if (publishEveryYield) observer.OnNext(Unit.Default);
                yield return body.Current;
                if (routine.IsDisposed) yield break;
            }
            routine.Finish();
            if (!publishEveryYield) observer.OnNext(Unit.Default);
            observer.OnCompleted();
        }

        /// <summary>0 after dueTime of game time, then completion.</summary>
        public static IObservable<long> Timer(TimeSpan dueTime)
        {
            return RxObservable.Timer(dueTime, Scheduler.MainThread);
        }

        /// <summary>0 after dueTime on the scheduler's clock, then completion.</summary>
        public static IObservable<long> Timer(TimeSpan dueTime, IScheduler scheduler)
        {
            return RxObservable.Timer(dueTime, scheduler);
        }

        /// <summary>0 after dueFrameCount frames (counted at Update or at the end of the frame).</summary>
        public static IObservable<long> TimerFrame(int dueFrameCount, FrameCountType frameCountType = FrameCountType.Update)
        {
            return RxObservable.Create<long>(observer =>
                MainThreadRoutine.Start(routine => RunTimerFrame(dueFrameCount, frameCountType, observer, routine)));
        }

        static IEnumerator RunTimerFrame(int frames, FrameCountType type, IObserver<long> observer, MainThreadRoutine routine)
        {
            for (var i = 0; i < frames; i++)
            {
                yield return type == FrameCountType.EndOfFrame ? new WaitForEndOfFrame() : null;
                if (routine.IsDisposed) yield break;
            }
            routine.Finish();
            observer.OnNext(0);
            observer.OnCompleted();
        }

        /// <summary>0, 1, 2... one each period of game time.</summary>
        public static IObservable<long> Interval(TimeSpan period)
        {
            return RxObservable.Interval(period, Scheduler.MainThread);
        }

        public static IObservable<long> Interval(TimeSpan period, IScheduler scheduler)
        {
            return RxObservable.Interval(period, scheduler);
        }

        /// <summary>0, 1, 2... one each frame, from the next frame's Update on.</summary>
        public static IObservable<long> EveryUpdate()
        {
            return RxObservable.Create<long>(observer =>
                MainThreadRoutine.Start(routine => RunEveryUpdate(observer, routine)));
        }

        static IEnumerator RunEveryUpdate(IObserver<long> observer, MainThreadRoutine routine)
        {
            for (long count = 0; ; count++)
            {
                yield return null;
                if (routine.IsDisposed) yield break;
                observer.OnNext(count);
            }
        }

        /// <summary>Runs the function at once on a pool thread; its result (or exception), once, to every subscriber.</summary>
        public static IObservable<T> Start<T>(Func<T> function)
        {
            return RxObservable.Start(function, ThreadPoolScheduler.Instance);
        }

        public static IObservable<Unit> Start(Action action)
        {
            return RxObservable.Start(() =>
            {
                action();
                return Unit.Default;
            }, ThreadPoolScheduler.Instance);
        }
    }
}
