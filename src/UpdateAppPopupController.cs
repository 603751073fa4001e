/*
 * UpdateApp opens the view model's ActionSchema through Application.OpenURL and leaves the popup
 * open. Close publishes a ClosePopupCommand and then invokes OnClose.
 */
using UnityEngine;

public class UpdateAppPopupController : UpdateAppPopupControllerBase
{
    public override void InitializeUpdateAppPopup(UpdateAppPopupViewModel viewModel)
    {
        base.InitializeUpdateAppPopup(viewModel);
    }

    public override void UpdateApp(UpdateAppPopupViewModel viewModel)
    {
        base.UpdateApp(viewModel);
        Application.OpenURL(viewModel.ActionSchema);
    }

    public override void Close(UpdateAppPopupViewModel viewModel)
    {
        base.Close(viewModel);
        Publish(new ClosePopupCommand
        {
            ContentType = typeof(UpdateAppPopupViewModel)
        });

        // OnClose is optional; it is called only when set, after the close command is published.
        if (viewModel.OnClose != null)
        {
            viewModel.OnClose();
        }
    }
}
