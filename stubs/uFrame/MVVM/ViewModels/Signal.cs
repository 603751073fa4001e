// Replacement of the uFrame framework: view model commands and the Signal<T> that carries them.
// A command sent on a signal runs the controller's handler (Action), then reaches the observers
// (the views' "executed" bindings).
using System;
using System.Collections.Generic;

namespace uFrame.MVVM.ViewModels
{
    public class ViewModelCommand
    {
        public ViewModel Sender { get; set; }
    }

    public interface ISignal
    {
        Type SignalType { get; }
        void Publish(object command);
    }

    public class Signal<T> : ISignal, IObservable<T> where T : ViewModelCommand
    {
        private readonly ViewModel _owner;
        private readonly List<IObserver<T>> _observers = new List<IObserver<T>>();

        public Signal(ViewModel owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// The handler that the controller wires in Initialize; assigning replaces the previous.
        /// </summary>
        public Action<T> Action { get; set; }

        public Type SignalType
        {
            get { return typeof(T); }
        }

        /// <summary>
        /// A command with no sender is sent as this signal's view model's.
        /// </summary>
        public void OnNext(T command)
        {
            if (command.Sender == null)
            {
                command.Sender = _owner;
            }
            if (Action != null)
            {
                Action(command);
            }
            foreach (var observer in _observers.ToArray())
            {
                observer.OnNext(command);
            }
        }

        public void Publish(object command)
        {
            OnNext((T)command);
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            _observers.Add(observer);
            return new ViewModelDisposable(() => _observers.Remove(observer));
        }
    }
}
