/*
 * A small view-model binding layer for Unity. View models hold observable values (PropertyChange),
 * signals and collections, and views, which are MonoBehaviours, subscribe to them through binding
 * objects. Each binding attaches its handler when it is constructed and adds itself to the owning
 * view model's Bindings list; disposing it removes it from that list and detaches the handler.
 * InitViewModel must run before any binding is made, as CreateViewModel does, because it creates
 * the binding list and the visibility property. A view is made by cloning a prefab and calling
 * InitView, and OnDestroy disposes its bindings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Core.MVVM
{
    public static class MVVM
    {
        /// <summary>
        /// Runs InitViewModel straight after construction, so the binding list and VisibleProperty
        /// exist before any view binds to the result.
        /// </summary>
        public static T CreateViewModel<T>() where T : ViewModel, new()
        {
            var viewModel = new T();
            viewModel.InitViewModel();
            return viewModel;
        }

        public static ViewBase InstantiateView(this Transform source, ViewModel viewModel, GameObject obj)
        {
            return InstantiateView(source, viewModel, obj, null);
        }

        public static ViewBase InstantiateView(this MonoBehaviour source, ViewModel viewModel, GameObject obj, GameObject parent = null)
        {
            return InstantiateView(source.transform, viewModel, obj, parent);
        }

        public static ViewBase InstantiateView(this ViewBase source, ViewModel viewModel, GameObject obj, GameObject parent = null)
        {
            return InstantiateView(source.transform, viewModel, obj, parent);
        }

        /// <summary>
        /// Clones the prefab and binds its ViewBase to the view model before parenting it. It then
        /// resets local scale to one and local position to zero, because SetParent keeps the world
        /// pose by default. The prefab's root must carry a ViewBase component.
        /// </summary>
        public static ViewBase InstantiateView(this Transform source, ViewModel viewModel, GameObject obj, GameObject parent)
        {
            var go = UnityEngine.Object.Instantiate(obj);
            var viewBase = go.GetComponent<ViewBase>();
            viewBase.InitView(viewModel);

            if (parent != null)
            {
                viewBase.transform.SetParent(parent.transform);
            }
            viewBase.transform.localScale = Vector3.one;
            viewBase.transform.localPosition = Vector3.zero;
            return go.GetComponent<ViewBase>();
        }
    }

    /// <summary>
    /// Base for the binding types. A subclass sets _viewModel, and _viewBase when it is bound from
    /// a view, then registers itself with AddBinding. Dispose runs Unbind, which drops the binding
    /// from the view model's list and lets the subclass detach its handler.
    /// </summary>
    public class ModelBindingBase : IDisposable
    {
        protected ViewBase _viewBase;
        protected ViewModel _viewModel;
        public ViewBase ViewBase
        {
            get { return _viewBase; }
        }

        protected ModelBindingBase()
        {
        }

        protected virtual void Unbind()
        {
            _viewModel.RemoveBinding(this);
        }

        void IDisposable.Dispose()
        {
            Unbind();
        }

        public void Dispose()
        {
            ((IDisposable)this).Dispose();
        }
    }

    public class ModelPropertyBinding<T> : ModelBindingBase
    {
        private PropertyChange<T> _property;
        private Action<T> _right;

        protected ModelPropertyBinding()
        {
        }

        public ModelPropertyBinding(ViewBase viewBase,
                                    PropertyChange<T> property,
                                    Action<T> right)
        {
            _viewBase = viewBase;
            _viewModel = _viewBase.ViewModel;
            _property = property;
            _right = right;

            // Assigning the current value back runs the setter, which invokes ValueChanged, so the
            // new handler gets the present value at once; any handlers already on the property run
            // again too.
            _property.ValueChanged += _right;
            //Fire Action
            _property.Value = _property.Value;
            _viewModel.AddBinding(this);
        }

        protected override void Unbind()
        {
            base.Unbind();
            _property.ValueChanged -= _right;
        }
    }

    public class ModelSignalBinding<T> : ModelBindingBase where T : ICommand
    {
        private Signal<T> _signal;
        private Action<T> _right;

        protected ModelSignalBinding()
        {
        }

        public ModelSignalBinding(ViewBase viewBase,
                                    Signal<T> signal,
                                    Action<T> right)
        {
            _viewBase = viewBase;
            _viewModel = _viewBase.ViewModel;
            _signal = signal;
            _right = right;

            _signal.Callback += _right;
            _viewModel.AddBinding(this);
        }

        /// <summary>
        /// Signal.Subscribe uses this overload. No view is set, so ViewBase stays null and
        /// ViewBase.Unbind never disposes this binding; only disposing the returned object or
        /// ViewModel.Unbind removes it.
        /// </summary>
        public ModelSignalBinding(ViewModel viewModel,
                                    Signal<T> signal,
                                    Action<T> right)
        {
            _viewModel = viewModel;
            _signal = signal;
            _right = right;

            _signal.Callback += _right;
            _viewModel.AddBinding(this);
        }

        protected override void Unbind()
        {
            base.Unbind();
            _signal.Callback -= _right;
        }
    }

    /// <summary>
    /// Attaches its handler to one collection event chosen by type: Add hooks ActionInsert and
    /// Remove hooks ActionRemove. Any other value attaches nothing and is still registered with the
    /// view model.
    /// </summary>
    public class ModelCollectionBinding<T> : ModelBindingBase where T : ViewModel
    {
        private ModelCollection<T> _items;
        private Action<T> _right;
        private CollectionEventType _type;

        protected ModelCollectionBinding()
        {
        }

        public ModelCollectionBinding(ViewBase viewBase,
                                    ModelCollection<T> items,
                                    Action<T> right,
                                    CollectionEventType type)
        {
            _viewBase = viewBase;
            _viewModel = _viewBase.ViewModel;
            _items = items;
            _right = right;
            _type = type;

            if (_type == CollectionEventType.Add)
            {
                _items.ActionInsert += _right;
            }
            else if (_type == CollectionEventType.Remove)
            {
                _items.ActionRemove += _right;
            }

            _viewModel.AddBinding(this);
        }

        protected override void Unbind()
        {
            base.Unbind();
            if (_type == CollectionEventType.Add)
            {
                _items.ActionInsert -= _right;
            }
            else if (_type == CollectionEventType.Remove)
            {
                _items.ActionRemove -= _right;
            }
        }
    }

    /// <summary>
    /// Reports changes through callbacks. ActionInsert fires after an item is stored, ActionRemove
    /// fires with the removed item, ActionSet fires with (new, old), and Clear raises one remove
    /// per item followed by ActionReset.
    /// </summary>
    public class ModelCollection<T> : System.Collections.ObjectModel.Collection<T>
    {
        public Action<T> ActionInsert { get; set; }

        public Action<T> ActionRemove { get; set; }

        public Action ActionReset { get; set; }

        public Action<T, T> ActionSet { get; set; }

        public ModelCollection()
        {
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);

            if (ActionInsert != null)
            {
                ActionInsert(item);
            }
        }

        protected override void RemoveItem(int index)
        {
            // The item is read before removal, because afterwards the index points at the next
            // element or past the end.
            T item = this[index];

            base.RemoveItem(index);

            if (ActionRemove != null)
            {
                ActionRemove(item);
            }
        }

        protected override void ClearItems()
        {
            // Removal callbacks run while the items are still in the collection; only then is the
            // list emptied and ActionReset raised.
            foreach (T item in Items)
            {
                if (ActionRemove != null)
                {
                    ActionRemove(item);
                }
            }
            base.ClearItems();

            if (ActionReset != null)
            {
                ActionReset();
            }
        }

        protected override void SetItem(int index, T item)
        {
            T oldItem = this[index];

            base.SetItem(index, item);

            if (ActionSet != null)
            {
                ActionSet(item, oldItem);
            }
        }

        /// <summary>
        /// Adds items one at a time, so ActionInsert fires once per item, in order.
        /// </summary>
        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                Add(item);
            }
        }
    }

    public abstract class ViewBase : MonoBehaviour
    {
        protected ViewModel _viewModel;
        public ViewModel ViewModel
        {
            get { return _viewModel; }
        }

        protected ViewBase()
        {
        }

        /// <summary>
        /// The view model must be set before Bind, because every Bind* helper reads it through
        /// ViewModel.
        /// </summary>
        public void InitView(ViewModel viewModel)
        {
            _viewModel = viewModel;
            Bind();
            AfterBind();
        }

        /// <summary>
        /// An override should call base to keep the visibility binding. That binding fires
        /// VisibleChanged straight away with the current value.
        /// </summary>
        public virtual void Bind()
        {
            BindProperty(ViewModel.VisibleProperty, VisibleChanged);
        }

        public virtual void AfterBind()
        {
        }

        public virtual void Unbind()
        {
            if (_viewModel == null)
            {
                return;
            }

            // The matching bindings are copied into a separate list first, because each Dispose
            // removes its binding from _viewModel.Bindings. Only bindings created with this view
            // are disposed.
            List<ModelBindingBase> bindings = _viewModel.Bindings
                                                        .Where(x => x.ViewBase == this)
                                                        .ToList();
            for (int i = 0; i < bindings.Count; i++)
            {
                ModelBindingBase binding = bindings[i];
                binding.Dispose();
            }
        }

        public virtual void Start()
        {
        }

        public virtual void Update()
        {
        }

        public virtual void VisibleChanged(bool arg1)
        {
        }

        public ViewBase InstantiateView(ViewModel viewModel, GameObject obj, GameObject parent = null)
        {
            return transform.InstantiateView(viewModel, obj, parent);
        }


        /// <summary>
        /// Keeps a list of views in step with a collection. Each inserted view model goes to
        /// createView; a non-null result is appended to views and passed to added. Each removed
        /// view model takes out the first view whose ViewModel is that same object and passes it to
        /// removed. Only changes made after this call are handled, so items already in the
        /// collection get no view.
        /// </summary>
        protected void BindCollection<T>(ModelCollection<T> items, Func<ViewModel, ViewBase> createView, List<ViewBase> views, 
            Action<ViewBase> added, Action<ViewBase> removed) where T : ViewModel
        {
            Action<T> actionCreateView = viewModel =>
            {
                var view = createView(viewModel);
                if (view != null)
                {
                    views.Add(view);
                    added(view);
                }
            };

            Action<T> actionRemoveView = viewModel =>
            {
                int idx = views.FindIndex(x => x.ViewModel == viewModel);
                if (idx >= 0)
                {
                    var view = views[idx];
                    views.RemoveAt(idx);
                    removed(view);
                }
            };

            // Neither binding needs storing here: each one registers itself with the view model,
            // which holds it until it is unbound.
            ModelCollectionBinding<T> bindingCreateView = new ModelCollectionBinding<T>(this, items, actionCreateView, CollectionEventType.Add);
            ModelCollectionBinding<T> bindingRemoveView = new ModelCollectionBinding<T>(this, items, actionRemoveView, CollectionEventType.Remove);
        }

        protected void BindProperty<T>(PropertyChange<T> property, Action<T> right)
        {
            ModelPropertyBinding<T> binding = new ModelPropertyBinding<T>(this, property, right);
        }

        protected void BindCommandExecuted<T>(Signal<T> signal, Action<T> right) where T : ICommand
        {
            ModelSignalBinding<T> binding = new ModelSignalBinding<T>(this, signal, right);
        }

        protected virtual void OnDestroy()
        {
            Unbind();
        }

        /// <summary>
        /// Rebinds without calling AfterBind. The base visibility binding fires VisibleChanged
        /// again.
        /// </summary>
        public void ResetBind()
        {
            Unbind();
            Bind();
        }
    }

    /// <summary>
    /// Every assignment raises ValueChanged, even when the value is unchanged; ModelPropertyBinding
    /// relies on this to push the current value.
    /// </summary>
    public class PropertyChange<T>
    {
        protected T _value;

        public PropertyChange()
        {
        }

        public T Value
        {
            get { return _value; }
            set
            {
                _value = value;
                if (ValueChanged != null)
                {
                    ValueChanged(_value);
                }
            }
        }

        public Action<T> ValueChanged { get; set; }
    }

    public abstract class SignalBase
    {
        protected SignalBase()
        {
        }
    }

    public class Signal<T> : SignalBase where T : ICommand
    {
        public Action<T> Callback;
        public Action<T> MainCallback;
        protected ViewModel _viewModelOwner;

        protected Signal()
        {
        }

        public Signal(ViewModel viewModelOwner)
        {
            _viewModelOwner = viewModelOwner;
        }

        /// <summary>
        /// The returned object is a binding owned by the view model that owns this signal.
        /// Disposing it removes the action from Callback.
        /// </summary>
        public IDisposable Subscribe(Action<T> action)
        {
            return new ModelSignalBinding<T>(_viewModelOwner, this, action);
        }

        /// <summary>
        /// Stamps the owning view model as Sender, then runs MainCallback before Callback. Bindings
        /// attach only to Callback.
        /// </summary>
        public void Invoke(T t)
        {
            t.Sender = _viewModelOwner;
            if (MainCallback != null)
            {
                MainCallback(t);
            }

            if (Callback != null)
            {
                Callback(t);
            }
        }
    }

    public abstract class ICommand
    {
        protected ICommand()
        {
        }

        public ViewModel Sender { get; set; }
    }

    public abstract class ViewModel
    {
        protected List<ModelBindingBase> _bindings;
        public List<ModelBindingBase> Bindings
        {
            get
            {
                return _bindings;
            }
        }

        public PropertyChange<bool> VisibleProperty;

        public bool Visible
        {
            get { return VisibleProperty.Value; }
            set { VisibleProperty.Value = value; }
        }
        protected ViewModel()
        {
        }

        public virtual void InitViewModel()
        {
            _bindings = new List<ModelBindingBase>();
            VisibleProperty = new PropertyChange<bool>();
            Visible = true;
        }

        public void AddBinding(ModelBindingBase binding)
        {
            _bindings.Add(binding);
        }

        public void RemoveBinding(ModelBindingBase binding)
        {
            _bindings.Remove(binding);
        }

        /// <summary>
        /// Walks backwards because each Dispose calls RemoveBinding and shrinks the list. For
        /// example, with 3 bindings, indices 2, 1 and 0 are disposed in turn and the list ends
        /// empty.
        /// </summary>
        public virtual void Unbind()
        {
            for (int i = _bindings.Count - 1; i >= 0; i--)
            {
                ModelBindingBase binding = _bindings[i];
                binding.Dispose();
            }
        }

        /// <summary>
        /// Resets the view model to a fresh state. It disposes every binding, uses reflection to
        /// set every non-constant field to null (the default for value types), then runs
        /// InitViewModel again.
        /// </summary>
        public void RefreshData()
        {
            Unbind();
            var type = GetType();
            var isPublic = true;
            // On the most-derived type, the query returns public and non-public instance fields
            // plus its own static fields. It also returns inherited public and protected fields,
            // but not private ones, so each base type is then visited for its non-public instance
            // fields.
            while (type != null)
            {
                System.Reflection.FieldInfo[] fields;
                if (isPublic)
                {
                    fields = type.GetFields(System.Reflection.BindingFlags.Public
                                            | System.Reflection.BindingFlags.NonPublic
                                            | System.Reflection.BindingFlags.Instance
                                            | System.Reflection.BindingFlags.Static);
                }
                else
                {
                    fields = type.GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                }

                foreach (var field in fields)
                {
                    // Constants cannot be assigned, so they are skipped.
                    if (field.IsLiteral)
                    {
                        continue;
                    }
                    field.SetValue(this, null);
                }

                type = type.BaseType;
                isPublic = false;
            }
            InitViewModel();
        }
    }
}
