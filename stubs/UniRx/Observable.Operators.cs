// Replacement of UniRx: the operators the game chains on its sequences, handed on to
// System.Reactive; time based ones run on the main-thread scheduler (game time).
extern alias Rx;
using System;
using System.Collections;
using UnityEngine;
using Rx::System.Reactive.Concurrency;
using RxObservable = Rx::System.Reactive.Linq.Observable;
using RxSubscribe = Rx::System.ObservableExtensions;

namespace UniRx
{
    public static partial class Observable
    {
        // The text the engine's runtime gives a TimeoutException of its own; the game's error
        // handlers compare the message against it.
        const string TimedOut = "The operation has timed-out.";

        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate)
        {
            return RxObservable.Where(source, predicate);
        }

        public static IObservable<T> Take<T>(this IObservable<T> source, int count)
        {
            return RxObservable.Take(source, count);
        }

        public static IObservable<TResult> SelectMany<T, TResult>(this IObservable<T> source, Func<T, IObservable<TResult>> selector)
        {
            return RxObservable.SelectMany(source, selector);
        }

        public static IObservable<TResult> Zip<TLeft, TRight, TResult>(this IObservable<TLeft> left, IObservable<TRight> right, Func<TLeft, TRight, TResult> selector)
        {
            return RxObservable.Zip(left, right, selector);
        }

        public static IObservable<T> Do<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError)
        {
            return RxObservable.Do(source, onNext, onError);
        }

        public static IObservable<T> ObserveOn<T>(this IObservable<T> source, IScheduler scheduler)
        {
            return RxObservable.ObserveOn(source, scheduler);
        }

        /// <summary>Hands each notification to MainThreadDispatcher's Update.</summary>
        public static IObservable<T> ObserveOnMainThread<T>(this IObservable<T> source)
        {
            MainThreadDispatcher.Initialize();
            return RxObservable.ObserveOn(source, Scheduler.MainThread);
        }

        /// <summary>A TimeoutException when dueTime of game time passes with no notification.</summary>
        public static IObservable<T> Timeout<T>(this IObservable<T> source, TimeSpan dueTime)
        {
            var timedOut = RxObservable.Defer(() => RxObservable.Throw<T>(new TimeoutException(TimedOut)));
            return RxObservable.Timeout(source, dueTime, timedOut, Scheduler.MainThread);
        }

        /// <summary>
        /// A coroutine on MainThreadDispatcher that subscribes and ends when the sequence ends;
        /// an error the chain leaves unhandled is logged.
        /// </summary>
        public static Coroutine StartAsCoroutine<T>(this IObservable<T> source)
        {
            return MainThreadDispatcher.StartCoroutine(AwaitEnd(source));
        }

        static IEnumerator AwaitEnd<T>(IObservable<T> source)
        {
            var done = false;
            Exception error = null;
            var subscription = RxSubscribe.Subscribe(source, _ => { }, e =>
            {
                error = e;
                done = true;
            }, () => done = true);
            try
            {
                while (!done) yield return null;
            }
            finally
            {
                subscription.Dispose();
            }
            if (error != null) Debug.LogException(error);
        }
    }
}
