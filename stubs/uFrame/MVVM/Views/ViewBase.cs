// Replacement of the uFrame framework: ViewBase, the behaviour that shows a view model. A view
// placed in a scene binds once the kernel has loaded, to the view model registered under its
// identifier or to a new one; a view instantiated for a view model binds to it at once.
using System;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.UI;

namespace uFrame.MVVM.Views
{
    public abstract class ViewBase : MonoBehaviour
    {
        private readonly List<IDisposable> _bindings = new List<IDisposable>();
        private IDisposable _waitForKernel;
        private string _identifier;

        /// <summary>
        /// The identifier of the view model this view binds to when none is given; null means a
        /// view model of its own.
        /// </summary>
        public virtual string DefaultIdentifier
        {
            get { return null; }
        }

        public string Identifier
        {
            get { return string.IsNullOrEmpty(_identifier) ? DefaultIdentifier : _identifier; }
            set { _identifier = value; }
        }

        public abstract Type ViewModelType { get; }

        private ViewModel _viewModelObject;
        private bool _setUp;

        /// <summary>
        /// The view's model. Another one set on a view that has been set up is bound anew, as uFrame
        /// does (a pooled view given the next item's model); null only unbinds.
        /// </summary>
        public ViewModel ViewModelObject
        {
            get { return _viewModelObject; }
            set
            {
                if (_viewModelObject == value) return;
                if (value == null || IsBound) Unbind();
                _viewModelObject = value;
                if (value != null && _setUp) SetupBindings();
            }
        }

        private bool IsBound { get; set; }

        /// <summary>
        /// Called with a view model that this view created for itself, before binding: copies the
        /// values set on the view into it.
        /// </summary>
        protected virtual void InitializeViewModel(ViewModel model)
        {
        }

        internal void InitializeViewModelInternal(ViewModel model)
        {
            InitializeViewModel(model);
        }

        /// <summary>
        /// Binds the view's handlers to its view model; overrides call the base first. VisibleChanged
        /// gets each later change of Visible (as uFrame's property bindings, only when the value
        /// changes: the layer manager sets a shown view model's Visible to true again); its current
        /// value comes once the whole Bind has run (SetupBindings), when the view has found its parts.
        /// </summary>
        public virtual void Bind()
        {
            IsBound = true;
            var visible = ViewModelObject.Visible;
            AddBinding(ViewModelObject.VisibleProperty.Subscribe(new ActionObserver<bool>(value =>
            {
                if (value == visible) return;
                visible = value;
                VisibleChanged(value);
            })));
        }

        public virtual void AfterBind()
        {
        }

        /// <summary>
        /// Called just before Bind, once the view has its view model.
        /// </summary>
        protected virtual void PreBind()
        {
        }

        public virtual void VisibleChanged(bool arg1)
        {
        }

        /// <summary>
        /// Hooks the game's layer manager calls around showing and closing the view.
        /// </summary>
        public virtual void BeforeShow()
        {
        }

        public virtual void AfterShow()
        {
        }

        public virtual void BeforeClose()
        {
        }

        public virtual void AfterClose()
        {
        }

        /// <summary>
        /// Gets a view model if it has none (see ViewService.FetchViewModel), then PreBind, Bind,
        /// VisibleChanged with the current value and AfterBind.
        /// </summary>
        public void SetupBindings()
        {
            if (_waitForKernel != null)
            {
                _waitForKernel.Dispose();
                _waitForKernel = null;
            }
            if (ViewModelObject == null)
            {
                ViewModelObject = ViewService.FetchViewModel(this);
            }
            _setUp = true;
            PreBind();
            Bind();
            VisibleChanged(ViewModelObject.Visible);
            AfterBind();
        }

        /// <summary>
        /// Drops every binding this view made; the view model keeps its state.
        /// </summary>
        public virtual void Unbind()
        {
            IsBound = false;
            var bindings = _bindings.ToArray();
            _bindings.Clear();
            foreach (var binding in bindings)
            {
                binding.Dispose();
            }
        }

        /// <summary>
        /// Drops every binding, so the view can be bound to another view model.
        /// </summary>
        public void DisposeBindings()
        {
            Unbind();
        }

        /// <summary>
        /// The layer manager's call when it drops the view's layer: the view's bindings go.
        /// </summary>
        public virtual void Dispose()
        {
            Unbind();
        }

        internal void AddBinding(IDisposable binding)
        {
            _bindings.Add(binding);
        }

        protected virtual void OnEnable()
        {
        }

        /// <summary>
        /// A view not yet bound binds now, or when the kernel has loaded.
        /// </summary>
        protected virtual void Start()
        {
            if (IsBound || _waitForKernel != null)
            {
                return;
            }
            if (uFrameKernel.IsKernelLoaded)
            {
                SetupBindings();
                return;
            }
            _waitForKernel = uFrameKernel.EventAggregator.GetEvent<KernelLoadedEvent>()
                .Subscribe(new ActionObserver<KernelLoadedEvent>(_ =>
                {
                    if (this != null && !IsBound)
                    {
                        SetupBindings();
                    }
                }));
        }

        public virtual void Update()
        {
        }

        protected virtual void OnDestroy()
        {
            if (_waitForKernel != null)
            {
                _waitForKernel.Dispose();
                _waitForKernel = null;
            }
            Unbind();
        }

        public void Publish(object eventMessage)
        {
            uFrameKernel.EventAggregator.Publish(eventMessage);
        }

        public IObservable<TEvent> OnEvent<TEvent>()
        {
            return uFrameKernel.EventAggregator.GetEvent<TEvent>();
        }

        /// <summary>
        /// A copy of the view that the view resolver finds for the view model, under this view.
        /// </summary>
        public ViewBase InstantiateView(ViewModel model)
        {
            return InstantiateView(ViewService.ViewResolver.FindView(model), model);
        }

        /// <summary>
        /// A copy of the view the resolver finds under the name, under this view.
        /// </summary>
        public ViewBase InstantiateView(string viewName, ViewModel model, string identifier = null)
        {
            return InstantiateView(ViewService.ViewResolver.FindView(viewName), model, identifier);
        }

        public ViewBase InstantiateView(GameObject prefab, ViewModel model, string identifier = null)
        {
            return transform.InstantiateView(prefab, model, identifier);
        }

        /// <summary>
        /// A copy of the prefab under parent, at the given local position and scale, bound to the
        /// view model; made active when setActive is true. Null when there is no prefab.
        /// </summary>
        public static ViewBase InitView(MonoBehaviour owner, GameObject prefab, ViewModel model, Vector3 localPosition,
            Vector3 localScale, Transform parent, bool setActive = false)
        {
            var view = (parent ?? owner.transform).InstantiateView(prefab, model);
            if (view == null)
            {
                return null;
            }
            view.transform.localPosition = localPosition;
            view.transform.localScale = localScale;
            if (setActive)
            {
                SetActive(view.transform, true);
            }
            return view;
        }

        /// <summary>
        /// Destroys the view's object and clears the reference.
        /// </summary>
        public static void DestroyViewBase(ref ViewBase view)
        {
            if (view != null)
            {
                Destroy(view.gameObject);
            }
            view = null;
        }

        /// <summary>
        /// The text shows the content through the format; null content leaves the text as it is.
        /// </summary>
        public static void SetText(Text text, object content, string format = "{0}")
        {
            if (text != null && content != null)
            {
                text.text = string.Format(format, content);
            }
        }

        /// <summary>
        /// The array is the format's whole argument list.
        /// </summary>
        public static void SetText(Text text, object[] args, string format)
        {
            if (text != null)
            {
                text.text = string.Format(format, args);
            }
        }

        /// <summary>
        /// As SetText, but null content shows as empty.
        /// </summary>
        public static void SetTextAllowEmpty(Text text, object content, string format = "{0}")
        {
            if (text != null)
            {
                text.text = string.Format(format, content ?? string.Empty);
            }
        }

        /// <summary>
        /// A null sprite is assigned too, clearing the image.
        /// </summary>
        public static void SetImage(Image image, Sprite sprite)
        {
            if (image != null)
            {
                image.sprite = sprite;
            }
        }

        /// <summary>
        /// Shows or hides the object through a CanvasGroup (added if missing), keeping it active.
        /// </summary>
        public static void SetActiveByCanvas(GameObject target, bool active)
        {
            if (target == null)
            {
                return;
            }
            var canvas = target.GetComponent<CanvasGroup>() ?? target.AddComponent<CanvasGroup>();
            canvas.interactable = active;
            canvas.alpha = active ? 1 : 0;
            canvas.blocksRaycasts = active;
        }

        public static void SetSiblingIndex(Component target, int index)
        {
            if (target != null)
            {
                target.transform.SetSiblingIndex(index);
            }
        }

        public static void SetSiblingIndex(GameObject target, int index)
        {
            if (target != null)
            {
                target.transform.SetSiblingIndex(index);
            }
        }

        public static void SetActive(Component target, bool active)
        {
            if (target != null)
            {
                SetActive(target.gameObject, active);
            }
        }

        /// <summary>
        /// Activates or deactivates the object, only when that changes its state.
        /// </summary>
        public static void SetActive(GameObject target, bool active)
        {
            if (target != null && target.activeSelf != active)
            {
                target.SetActive(active);
            }
        }
    }
}
