/// <summary>
/// When confirmed, this controller closes the upgrade-success popup by publishing a
/// ClosePopupCommand. HidePopUp keeps the base class's empty body.
/// </summary>
public class UpgradeSuccessController : UpgradeSuccessControllerBase
{
    public override void InitializeUpgradeSuccess(UpgradeSuccessViewModel viewModel)
    {
        base.InitializeUpgradeSuccess(viewModel);
    }

    public override void ConfirmUpgradeSuccess(UpgradeSuccessViewModel viewModel)
    {
        base.ConfirmUpgradeSuccess(viewModel);
        Publish(new ClosePopupCommand
        {
            ContentType = typeof(UpgradeSuccessViewModel)
        });
    }
}
