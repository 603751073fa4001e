/*
 * Handles the item popup's two answers. Each runs the base handler, then publishes a close request
 * whose after-close action calls the matching callback with CallbackParam.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class PopupConfirmItemsController : PopupConfirmItemsControllerBase
{
    public override void ConfirmYes(PopupConfirmItemsViewModel viewModel)
    {
        base.ConfirmYes(viewModel);
        // The close request uses the view model's runtime type, and a null callback is skipped.
        Publish(new ClosePopupCommand{ ContentType = viewModel.GetType(), AfterClose = new Action<ViewModel>((model) => {
            if (viewModel.CallbackYes != null)
                viewModel.CallbackYes(viewModel.CallbackParam);
        })});
    }

    public override void ConfirmNo(PopupConfirmItemsViewModel viewModel)
    {
        base.ConfirmNo(viewModel);
        Publish(new ClosePopupCommand{ContentType = viewModel.GetType(), AfterClose = new Action<ViewModel>((model) => {
            if (viewModel.CallbackNo != null)
                viewModel.CallbackNo(viewModel.CallbackParam);
        })});
    }
}
