// Replacement of the uFrame framework: Controller, the base of the game's controllers. Create
// makes a view model (CreateEmpty) and Initialize wires its commands to the controller's handlers.
using System;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

namespace uFrame.MVVM
{
    public abstract class Controller
    {
        [Inject]
        public IUFrameContainer Container { get; set; }

        public abstract ViewModel CreateEmpty();

        /// <summary>
        /// Overrides call the base first, then wire the view model's commands.
        /// </summary>
        public virtual void Initialize(ViewModel viewModel)
        {
            viewModel.Controller = this;
        }

        /// <summary>
        /// A new view model of this controller's type, initialized. One with an identifier is
        /// registered under it first (see RegisterViewModel), so that what it injects by that
        /// name is there while it initializes.
        /// </summary>
        public ViewModel Create(string identifier = null)
        {
            var viewModel = CreateEmpty();
            viewModel.Identifier = identifier;
            if (!string.IsNullOrEmpty(identifier))
            {
                (Container ?? uFrameKernel.Container).RegisterViewModel(viewModel, identifier);
            }
            Initialize(viewModel);
            return viewModel;
        }

        /// <summary>
        /// A view model of any type, made by the controller registered for it (see
        /// MVVMKernelExtensions.CreateViewModel).
        /// </summary>
        public TViewModel CreateViewModel<TViewModel>(string identifier = null) where TViewModel : ViewModel
        {
            return MVVMKernelExtensions.CreateViewModel<TViewModel>(this, identifier);
        }

        public void Publish(object eventMessage)
        {
            uFrameKernel.EventAggregator.Publish(eventMessage);
        }

        public IObservable<TEvent> OnEvent<TEvent>()
        {
            return uFrameKernel.EventAggregator.GetEvent<TEvent>();
        }
    }
}
