// Replacement of UniRx: Subscribe with delegates, handed on to System.Reactive. An error with no
// onError is thrown where it arrives on the main thread (the frame loop logs it); on another
// thread it is logged, as the engine does with a pool thread's exception, instead of ending the
// program.
extern alias Rx;
using System;
using System.Runtime.ExceptionServices;
using UnityEngine;
using RxSubscribe = Rx::System.ObservableExtensions;

namespace UniRx
{
    public static class ObservableExtensions
    {
        static readonly Action<Exception> Unhandled = e =>
        {
            if (MainThreadDispatcher.IsMainThread) ExceptionDispatchInfo.Capture(e).Throw();
            else Debug.LogException(e);
        };

        static readonly Action Nothing = () => { };

        public static IDisposable Subscribe<T>(this IObservable<T> source)
        {
            return RxSubscribe.Subscribe(source, _ => { }, Unhandled, Nothing);
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return RxSubscribe.Subscribe(source, onNext, Unhandled, Nothing);
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError)
        {
            return RxSubscribe.Subscribe(source, onNext, onError);
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action onCompleted)
        {
            return RxSubscribe.Subscribe(source, onNext, Unhandled, onCompleted);
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError, Action onCompleted)
        {
            return RxSubscribe.Subscribe(source, onNext, onError, onCompleted);
        }
    }
}
