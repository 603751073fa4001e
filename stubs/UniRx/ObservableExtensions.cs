// Replacement of UniRx: Subscribe with delegates, handed on to System.Reactive. An error with no
// onError is thrown where it arrives, as the caller gave no handler.
extern alias Rx;
using System;
using RxSubscribe = Rx::System.ObservableExtensions;

namespace UniRx
{
    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source)
        {
            return RxSubscribe.Subscribe(source);
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return RxSubscribe.Subscribe(source, onNext);
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError)
        {
            return RxSubscribe.Subscribe(source, onNext, onError);
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action onCompleted)
        {
            return RxSubscribe.Subscribe(source, onNext, onCompleted);
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError, Action onCompleted)
        {
            return RxSubscribe.Subscribe(source, onNext, onError, onCompleted);
        }
    }
}
