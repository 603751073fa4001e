/*
 * Handles the popup for sending honor to a list of friends: cancelling hides the popup and
 * publishes a close command for it, while Send does nothing beyond the base call.
 */
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.Kernel;
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM.Services;


public class SendListHonorPopupController : SendListHonorPopupControllerBase
{

    public SendListHonorPopupController()
    {
    }

    public override void InitializeSendListHonorPopup(SendListHonorPopupViewModel viewModel)
    {
        base.InitializeSendListHonorPopup(viewModel);
    }

    public override void Cancel(SendListHonorPopupViewModel viewModel)
    {
        base.Cancel(viewModel);
        // Showing is cleared before the close command is published.
        viewModel.Showing = false;
        uFrameKernel.Instance.Publish(new ClosePopupCommand() { ContentType = typeof(SendListHonorPopupViewModel) });
    }

    public override void Send(SendListHonorPopupViewModel viewModel)
    {
        base.Send(viewModel);

    }

}
