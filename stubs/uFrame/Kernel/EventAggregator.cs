// Replacement of the uFrame framework: the event aggregator. Publish hands an event to every
// subscriber of its runtime type, in the order they subscribed.
using System;
using System.Collections.Generic;

namespace uFrame.Kernel
{
    public interface IEventAggregator
    {
        IObservable<TEvent> GetEvent<TEvent>();
        void Publish<TEvent>(TEvent evt);
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, List<Action<object>>> _handlers = new Dictionary<Type, List<Action<object>>>();

        public IObservable<TEvent> GetEvent<TEvent>()
        {
            return new EventStream<TEvent>(this);
        }

        /// <summary>
        /// Dispatches on the event's runtime type, so an event passed as object or as its base
        /// type still reaches the subscribers of its own type. A null event reaches no one.
        /// </summary>
        public void Publish<TEvent>(TEvent evt)
        {
            object boxed = evt;
            if (boxed == null)
            {
                return;
            }
            List<Action<object>> handlers;
            if (!_handlers.TryGetValue(boxed.GetType(), out handlers))
            {
                return;
            }
            foreach (var handler in handlers.ToArray())
            {
                handler(boxed);
            }
        }

        private IDisposable Add(Type type, Action<object> handler)
        {
            List<Action<object>> handlers;
            if (!_handlers.TryGetValue(type, out handlers))
            {
                handlers = new List<Action<object>>();
                _handlers[type] = handlers;
            }
            handlers.Add(handler);
            return new Subscription(() => handlers.Remove(handler));
        }

        private class EventStream<TEvent> : IObservable<TEvent>
        {
            private readonly EventAggregator _owner;

            public EventStream(EventAggregator owner)
            {
                _owner = owner;
            }

            public IDisposable Subscribe(IObserver<TEvent> observer)
            {
                return _owner.Add(typeof(TEvent), e => observer.OnNext((TEvent)e));
            }
        }
    }

    internal sealed class Subscription : IDisposable
    {
        private Action _dispose;

        public Subscription(Action dispose)
        {
            _dispose = dispose;
        }

        public void Dispose()
        {
            var dispose = _dispose;
            _dispose = null;
            if (dispose != null)
            {
                dispose();
            }
        }
    }
}
