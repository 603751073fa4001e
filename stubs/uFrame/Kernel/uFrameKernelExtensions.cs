// Replacement of the uFrame framework: Publish and OnEvent for any object, through the kernel's
// event aggregator.
using System;

namespace uFrame.Kernel
{
    public static class uFrameKernelExtensions
    {
        public static void Publish(this object sender, object eventMessage)
        {
            uFrameKernel.EventAggregator.Publish(eventMessage);
        }

        /// <summary>
        /// The kernel's event aggregator, for this.uFrame().Publish(...).
        /// </summary>
        public static IEventAggregator uFrame(this object sender)
        {
            return uFrameKernel.EventAggregator;
        }

        public static IObservable<TEvent> OnEvent<TEvent>(this object sender)
        {
            return uFrameKernel.EventAggregator.GetEvent<TEvent>();
        }
    }

    internal sealed class Observer<T> : IObserver<T>
    {
        private readonly Action<T> _onNext;

        public Observer(Action<T> onNext)
        {
            _onNext = onNext;
        }

        public void OnNext(T value)
        {
            _onNext(value);
        }

        public void OnError(Exception error)
        {
            throw error;
        }

        public void OnCompleted()
        {
        }
    }
}
