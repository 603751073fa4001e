using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

/// <summary>
/// UpdateApp and Close remain empty base hooks.
/// </summary>
public class UpdateAppPopupController : UpdateAppPopupControllerBase
{
    public override void InitializeUpdateAppPopup(UpdateAppPopupViewModel viewModel)
    {
        base.InitializeUpdateAppPopup(viewModel);
    }
}
