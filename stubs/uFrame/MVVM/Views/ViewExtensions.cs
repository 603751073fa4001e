// Replacement of the uFrame framework: instantiating a view for a view model under a transform.
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;

namespace uFrame.MVVM.Views
{
    public static class ViewExtensions
    {
        /// <summary>
        /// A copy of the prefab under parent, named identifier when one is given, bound at once to
        /// the view model (or, with none, to the one the view fetches). Null when the prefab is
        /// missing or holds no view.
        /// </summary>
        public static ViewBase InstantiateView(this Transform parent, GameObject prefab, ViewModel model, string identifier = null)
        {
            if (prefab == null)
            {
                return null;
            }
            var instance = Object.Instantiate(prefab, parent, false);
            if (!string.IsNullOrEmpty(identifier))
            {
                instance.name = identifier;
            }
            var view = instance.GetComponent<ViewBase>();
            if (view == null)
            {
                return null;
            }
            view.ViewModelObject = model;
            view.SetupBindings();
            return view;
        }

        /// <summary>
        /// As InstantiateView, with the prefab that the view resolver finds under viewName.
        /// </summary>
        public static ViewBase InstantiateViewWithName(this Transform parent, ViewModel model, string viewName, string identifier = null)
        {
            return parent.InstantiateView(ViewService.ViewResolver.FindView(viewName), model, identifier);
        }
    }
}
