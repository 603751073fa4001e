/// <summary>
/// Handles the confirm and close actions of the upgrade-formation popup. Confirm invokes any
/// pending CallbackUpgrade with FormationUpgrade, then clears both, so a repeated confirm skips the
/// callback unless a new one is assigned. Both actions publish ClosePopupCommand with
/// UpgradeFormationViewModel as the content type.
/// </summary>
public class UpgradeFormationController : UpgradeFormationControllerBase
{
    public override void InitializeUpgradeFormation(UpgradeFormationViewModel viewModel)
    {
        base.InitializeUpgradeFormation(viewModel);
    }

    public override void ConfirmUpgradeFormation(UpgradeFormationViewModel viewModel)
    {
        base.ConfirmUpgradeFormation(viewModel);

        if (null != viewModel.CallbackUpgrade)
        {
            viewModel.CallbackUpgrade.Invoke(viewModel.FormationUpgrade);
            viewModel.FormationUpgrade = null;
            viewModel.CallbackUpgrade = null;
        }

        Publish (new ClosePopupCommand{ContentType = typeof(UpgradeFormationViewModel)});
    }

    public override void CloseUpgradeFormation(UpgradeFormationViewModel viewModel)
    {
        base.CloseUpgradeFormation(viewModel);

        Publish (new ClosePopupCommand{ContentType = typeof(UpgradeFormationViewModel)});
    }
}
