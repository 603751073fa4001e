// Replacement of the uFrame framework: the view service, which finds a view's view model and the
// view prefab for a view model.
using System;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;

namespace uFrame.MVVM.Services
{
    /// <summary>
    /// A view model type's view is named after it without "ViewModel" (HeroIconViewModel: the
    /// prefab "HeroIcon"), loaded from Resources.
    /// </summary>
    public class ViewResolver
    {
        public string FindViewName(Type viewModelType)
        {
            var name = viewModelType.Name;
            return name.EndsWith("ViewModel", StringComparison.Ordinal) ? name.Substring(0, name.Length - "ViewModel".Length) : name;
        }

        public GameObject FindView(ViewModel model)
        {
            return model == null ? null : FindView(FindViewName(model.GetType()));
        }

        /// <summary>The prefab Resources/viewName; a missing one is named in the log.</summary>
        public GameObject FindView(string viewName)
        {
            var prefab = string.IsNullOrEmpty(viewName) ? null : Resources.Load<GameObject>(viewName);
            if (prefab == null)
            {
                Debug.LogWarning("uFrame: no view prefab " + viewName);
            }
            return prefab;
        }
    }

    public static class ViewService
    {
        private static readonly ViewResolver _viewResolver = new ViewResolver();

        public static ViewResolver ViewResolver
        {
            get { return _viewResolver; }
        }

        /// <summary>
        /// The view's view model; a view that has none gets the one registered in the container
        /// under its identifier, else a new one (see MVVMKernelExtensions.CreateViewModel), which
        /// the view then initializes from its own values.
        /// </summary>
        public static ViewModel FetchViewModel(ViewBase view)
        {
            if (view.ViewModelObject != null)
            {
                return view.ViewModelObject;
            }
            var identifier = view.Identifier;
            ViewModel model = null;
            if (!string.IsNullOrEmpty(identifier))
            {
                model = uFrameKernel.Container.Resolve(view.ViewModelType, identifier) as ViewModel;
            }
            if (model == null)
            {
                model = MVVMKernelExtensions.CreateViewModel(null, view.ViewModelType, identifier);
                view.ViewModelObject = model;
                view.InitializeViewModelInternal(model);
            }
            view.ViewModelObject = model;
            return model;
        }
    }
}
