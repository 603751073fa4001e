// Replacement of the uFrame framework: P<T>, a view model's observable property, and the
// IObservableProperty that bindings and property infos see it as.
using System;
using System.Collections.Generic;

namespace uFrame.MVVM.ViewModels
{
    public interface IObservableProperty
    {
        string PropertyName { get; }
        IDisposable SubscribeInternal(Action<object> onChanged);
    }

    /// <summary>
    /// Holds a value; every assignment tells the subscribers, in the order they subscribed, even
    /// when the value is unchanged (bindings that want changes only filter themselves).
    /// </summary>
    public class P<T> : IObservableProperty, IObservable<T>
    {
        private T _value;
        private readonly List<IObserver<T>> _observers = new List<IObserver<T>>();

        public P()
        {
        }

        public P(ViewModel owner, string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; private set; }

        public T Value
        {
            get { return _value; }
            set
            {
                _value = value;
                foreach (var observer in _observers.ToArray())
                {
                    observer.OnNext(value);
                }
            }
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            _observers.Add(observer);
            return new ViewModelDisposable(() => _observers.Remove(observer));
        }

        public IDisposable SubscribeInternal(Action<object> onChanged)
        {
            return Subscribe(new ActionObserver<T>(v => onChanged(v)));
        }

        /// <summary>
        /// Sets the value from the function now and again whenever one of the dependents changes;
        /// disposing stops the updates.
        /// </summary>
        public IDisposable ToComputed(Func<T> action, params IObservableProperty[] dependents)
        {
            var subscriptions = new List<IDisposable>();
            foreach (var dependent in dependents)
            {
                if (dependent != null)
                {
                    subscriptions.Add(dependent.SubscribeInternal(_ => Value = action()));
                }
            }
            Value = action();
            return new ViewModelDisposable(() =>
            {
                foreach (var subscription in subscriptions)
                {
                    subscription.Dispose();
                }
            });
        }

        public override string ToString()
        {
            return _value == null ? string.Empty : _value.ToString();
        }
    }

    internal sealed class ActionObserver<T> : IObserver<T>
    {
        private readonly Action<T> _onNext;

        public ActionObserver(Action<T> onNext)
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

    internal sealed class ViewModelDisposable : IDisposable
    {
        private Action _dispose;

        public ViewModelDisposable(Action dispose)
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
