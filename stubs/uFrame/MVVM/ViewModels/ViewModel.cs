// Replacement of the uFrame framework: ViewModel, the base of the game's view models. Its
// constructor runs Bind, which creates the properties and signals; FillProperties and
// FillCommands list them (Execute finds a command's signal in that list).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using uFrame.Kernel;

namespace uFrame.MVVM.ViewModels
{
    public abstract class ViewModel
    {
        private P<bool> _VisibleProperty;
        private readonly List<IDisposable> _disposables = new List<IDisposable>();

        protected ViewModel(string id)
        {
            Identifier = id;
            Bind();
        }

        public string Identifier { get; set; }

        /// <summary>
        /// The controller that initialized this view model, if any.
        /// </summary>
        internal Controller Controller { get; set; }

        public virtual P<bool> VisibleProperty
        {
            get { return _VisibleProperty; }
            set { _VisibleProperty = value; }
        }

        /// <summary>
        /// True once bound; a change tells the views bound to it (VisibleChanged).
        /// </summary>
        public bool Visible
        {
            get { return VisibleProperty.Value; }
            set { VisibleProperty.Value = value; }
        }

        /// <summary>
        /// Creates the view model's properties and signals; overrides call the base first. A
        /// second call replaces them with new ones at their default values.
        /// </summary>
        public virtual void Bind()
        {
            _VisibleProperty = new P<bool>(this, "Visible");
            _VisibleProperty.Value = true;
        }

        protected virtual void FillProperties(List<ViewModelPropertyInfo> list)
        {
        }

        protected virtual void FillCommands(List<ViewModelCommandInfo> list)
        {
        }

        private List<ViewModelCommandInfo> Commands
        {
            get
            {
                var list = new List<ViewModelCommandInfo>();
                FillCommands(list);
                return list;
            }
        }

        /// <summary>
        /// Sends the command, as this view model's, on the signal of its type that FillCommands
        /// lists; a command that no signal of this view model carries is published on the kernel.
        /// </summary>
        public void Execute(ViewModelCommand command)
        {
            command.Sender = this;
            var info = Commands.FirstOrDefault(c => c.Signal != null && c.Signal.SignalType == command.GetType());
            if (info != null)
            {
                info.Signal.Publish(command);
            }
            else
            {
                uFrameKernel.EventAggregator.Publish(command);
            }
        }

        /// <summary>
        /// Back to a fresh state: what was disposed with it is disposed, then new properties and
        /// signals at their defaults (dropping the old subscriptions), wired again by the
        /// controller that initialized it.
        /// </summary>
        public void RefreshData()
        {
            foreach (var disposable in _disposables.ToArray())
            {
                disposable.Dispose();
            }
            _disposables.Clear();
            Bind();
            if (Controller != null)
            {
                Controller.Initialize(this);
            }
        }

        /// <summary>
        /// Done with: what was disposed with it is disposed.
        /// </summary>
        public virtual void Dispose()
        {
            foreach (var disposable in _disposables.ToArray())
            {
                disposable.Dispose();
            }
            _disposables.Clear();
        }

        internal void AddDisposable(IDisposable disposable)
        {
            _disposables.Add(disposable);
        }
    }

    public static class ViewModelExtensions
    {
        /// <summary>
        /// A new view model of the same type, made as any other (by its controller), holding the
        /// values of this one's properties and fields; the values are shared, except that with
        /// deep the view models among them are cloned too. Its signals, collections and identifier
        /// are its own.
        /// </summary>
        public static TViewModel Clone<TViewModel>(this TViewModel viewModel, bool deep = false) where TViewModel : ViewModel
        {
            return (TViewModel)CloneViewModel(viewModel, deep);
        }

        private static ViewModel CloneViewModel(ViewModel viewModel, bool deep)
        {
            var type = viewModel.GetType();
            var clone = MVVMKernelExtensions.CreateViewModel(null, type);
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || property.GetSetMethod() == null || property.GetIndexParameters().Length > 0 || property.Name == "Identifier"
                    || typeof(IObservableProperty).IsAssignableFrom(property.PropertyType) || typeof(ISignal).IsAssignableFrom(property.PropertyType))
                {
                    continue;
                }
                property.SetValue(clone, CloneValue(property.GetValue(viewModel), deep));
            }
            for (var t = type; t != null && t != typeof(ViewModel); t = t.BaseType)
            {
                foreach (var field in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    field.SetValue(clone, CloneValue(field.GetValue(viewModel), deep));
                }
            }
            return clone;
        }

        private static object CloneValue(object value, bool deep)
        {
            var nested = value as ViewModel;
            return deep && nested != null ? CloneViewModel(nested, true) : value;
        }

        /// <summary>
        /// Disposes the subscription when the view model is refreshed (RefreshData).
        /// </summary>
        public static IDisposable DisposeWith(this IDisposable disposable, ViewModel viewModel)
        {
            viewModel.AddDisposable(disposable);
            return disposable;
        }
    }
}
