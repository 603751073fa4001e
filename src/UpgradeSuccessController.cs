using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

/// <summary>
/// Confirm and hide remain empty base hooks.
/// </summary>
public class UpgradeSuccessController : UpgradeSuccessControllerBase
{
    public override void InitializeUpgradeSuccess(UpgradeSuccessViewModel viewModel)
    {
        base.InitializeUpgradeSuccess(viewModel);
    }
}
