// Replacement of the uFrame framework: registering controllers and view models in the container,
// and creating view models through the controller registered for their type.
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

namespace uFrame.MVVM
{
    public static class MVVMKernelExtensions
    {
        /// <summary>
        /// Registers the controller under its own type and as a Controller named after its type.
        /// </summary>
        public static void RegisterController<TController>(this IUFrameContainer container, TController controller)
            where TController : Controller
        {
            container.RegisterInstance<Controller>(controller, controller.GetType().Name, false);
            container.RegisterInstance(controller.GetType(), controller, null, false);
            if (typeof(TController) != controller.GetType())
            {
                container.RegisterInstance(typeof(TController), controller, null, false);
            }
        }

        /// <summary>
        /// Registers the view model under its type with the identifier, so views with that
        /// identifier bind to it (and as a ViewModel), and injects the registered controllers and
        /// view models again, so their members injected by that name get it.
        /// </summary>
        public static void RegisterViewModel(this IUFrameContainer container, ViewModel viewModel, string identifier)
        {
            container.RegisterInstance(viewModel.GetType(), viewModel, identifier, false);
            container.RegisterInstance(typeof(ViewModel), viewModel, identifier, false);
            foreach (var controller in container.ResolveAll<Controller>())
            {
                container.Inject(controller);
            }
            foreach (var registered in container.ResolveAll<ViewModel>())
            {
                container.Inject(registered);
            }
        }

        public static TViewModel CreateViewModel<TViewModel>() where TViewModel : ViewModel
        {
            return (TViewModel)CreateViewModel(null, typeof(TViewModel), null);
        }

        public static TViewModel CreateViewModel<TViewModel>(this object source, string identifier = null) where TViewModel : ViewModel
        {
            return (TViewModel)CreateViewModel(source, typeof(TViewModel), identifier);
        }

        /// <summary>
        /// A view model of the type, created and initialized by the registered controller of its
        /// type (found by name: HeroIconController for HeroIconViewModel); a type with no
        /// controller of its own is constructed and initialized by the controller of the nearest
        /// base type that has one, or by none. One with an identifier is registered under it.
        /// </summary>
        public static ViewModel CreateViewModel(this object source, Type viewModelType, string identifier = null)
        {
            var controllers = uFrameKernel.Container.ResolveAll<Controller>().ToList();
            var own = controllers.FirstOrDefault(c => ViewModelNameOf(c.GetType()) == viewModelType.Name);
            if (own != null)
            {
                var created = own.Create(identifier);
                if (created.GetType() == viewModelType)
                {
                    return created;
                }
            }
            var viewModel = (ViewModel)Activator.CreateInstance(viewModelType, identifier);
            if (!string.IsNullOrEmpty(identifier))
            {
                uFrameKernel.Container.RegisterViewModel(viewModel, identifier);
            }
            for (var type = viewModelType; type != null && type != typeof(ViewModel); type = type.BaseType)
            {
                var controller = controllers.FirstOrDefault(c => ViewModelNameOf(c.GetType()) == type.Name);
                if (controller != null)
                {
                    controller.Initialize(viewModel);
                    break;
                }
            }
            return viewModel;
        }

        /// <summary>
        /// The view model name a controller type serves: its own generated base's name
        /// (XControllerBase or XController) with "Controller" replaced by "ViewModel".
        /// </summary>
        private static string ViewModelNameOf(Type controllerType)
        {
            string known;
            if (!ViewModelNames.TryGetValue(controllerType, out known))
            {
                known = FindViewModelName(controllerType);
                ViewModelNames[controllerType] = known;
            }
            return known;
        }

        private static readonly Dictionary<Type, string> ViewModelNames = new Dictionary<Type, string>();

        private static string FindViewModelName(Type controllerType)
        {
            for (var type = controllerType; type != null && type != typeof(Controller); type = type.BaseType)
            {
                var name = type.Name;
                if (name.EndsWith("ControllerBase", StringComparison.Ordinal))
                {
                    return name.Substring(0, name.Length - "ControllerBase".Length) + "ViewModel";
                }
                if (type.BaseType == typeof(Controller) && name.EndsWith("Controller", StringComparison.Ordinal))
                {
                    return name.Substring(0, name.Length - "Controller".Length) + "ViewModel";
                }
            }
            return null;
        }
    }
}
