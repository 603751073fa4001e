// Replacement of the uFrame framework: the bindings a view makes to its view model (properties,
// commands executed, collections). Each is recorded on the view and undone by its Unbind.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;

namespace uFrame.MVVM.Bindings
{
    public static class ViewBindings
    {
        /// <summary>
        /// Calls the handler with the property's value now and on every assignment after; with
        /// onlyWhenChanged, only when the new value differs from the one last handled.
        /// </summary>
        public static IDisposable BindProperty<T>(this ViewBase view, P<T> property, Action<T> changed, bool onlyWhenChanged = false)
        {
            var last = property.Value;
            changed(last);
            var binding = property.Subscribe(new ActionObserver<T>(value =>
            {
                if (onlyWhenChanged && EqualityComparer<T>.Default.Equals(value, last))
                {
                    return;
                }
                last = value;
                changed(value);
            }));
            view.AddBinding(binding);
            return binding;
        }

        /// <summary>
        /// Calls the handler after each command sent on the signal (after the controller's).
        /// </summary>
        public static IDisposable BindCommandExecuted<TCommand>(this ViewBase view, Signal<TCommand> signal, Action<TCommand> executed)
            where TCommand : ViewModelCommand
        {
            var binding = signal.Subscribe(new ActionObserver<TCommand>(executed));
            view.AddBinding(binding);
            return binding;
        }

        /// <summary>
        /// Calls added for each item now and for each item added later, removed for each item
        /// removed, replaced, or cleared away.
        /// </summary>
        public static IDisposable BindCollection<T>(this ViewBase view, ModelCollection<T> collection, Action<T> added, Action<T> removed)
        {
            var items = collection.ToList();
            foreach (var item in items)
            {
                added(item);
            }
            NotifyCollectionChangedEventHandler handler = (sender, args) =>
            {
                var before = items;
                items = collection.ToList();
                foreach (var item in before.Where(x => !items.Contains(x)))
                {
                    removed(item);
                }
                if (args.NewItems != null)
                {
                    foreach (T item in args.NewItems)
                    {
                        added(item);
                    }
                }
            };
            collection.CollectionChanged += handler;
            var binding = new Binding(() => collection.CollectionChanged -= handler);
            view.AddBinding(binding);
            return binding;
        }

        /// <summary>
        /// Keeps one view per item under parent: createView makes the view of each item present
        /// now and of each item added later, then added is told; for an item removed (or cleared
        /// away) removed is told with its view (which the view disposes of). With viewFirst, the
        /// views already under parent bring their view models into the collection first.
        /// </summary>
        public static IDisposable BindToViewCollection<T>(this ViewBase view, ModelCollection<T> collection,
            Func<ViewModel, ViewBase> createView, Action<ViewBase> added, Action<ViewBase> removed, Transform parent, bool viewFirst = false)
        {
            var views = new Dictionary<object, ViewBase>();
            var container = parent ?? view.transform;
            if (viewFirst)
            {
                foreach (var child in container.GetComponentsInChildren<ViewBase>(true))
                {
                    if (child == view || child.transform.parent != container)
                    {
                        continue;
                    }
                    var model = child.ViewModelObject ?? Services.ViewService.FetchViewModel(child);
                    if (model is T && !views.ContainsKey(model))
                    {
                        views[model] = child;
                        collection.Add((T)(object)model);
                    }
                }
            }
            Action<T> add = item =>
            {
                if (item == null || views.ContainsKey(item))
                {
                    return;
                }
                var itemView = createView(item as ViewModel);
                if (itemView == null)
                {
                    return;
                }
                if (itemView.transform.parent != container)
                {
                    itemView.transform.SetParent(container, false);
                }
                views[item] = itemView;
                added(itemView);
            };
            Action<T> remove = item =>
            {
                ViewBase itemView;
                if (item == null || !views.TryGetValue(item, out itemView))
                {
                    return;
                }
                views.Remove(item);
                removed(itemView);
            };
            return view.BindCollection(collection, add, remove);
        }

        private sealed class Binding : IDisposable
        {
            private Action _dispose;

            public Binding(Action dispose)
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
}
