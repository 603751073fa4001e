/*
 * Sets up the over-limit confirm popup from its parameters. The base and material hero icons are
 * cloned, made non-interactive and shown with Normal status, and the price is copied. Yes and No
 * both close this popup after their base handlers run.
 */
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Popup confirm over limit exp.
/// </summary>
public class PopupConfirmOverLimitController : PopupConfirmOverLimitControllerBase
{
    public override void InitializePopupConfirmOverLimit(PopupConfirmOverLimitViewModel viewModel)
    {
        base.InitializePopupConfirmOverLimit(viewModel);
    }

    /// <summary>
    /// Init base in popup
    /// </summary>
    public override void InitPopupModel(PopupStrengthenCommonViewModel viewModel)
    {
        base.InitPopupModel(viewModel);
        var mainViewModel = viewModel as PopupConfirmOverLimitViewModel;

        // Clones are used so that the interaction and status changes below stay on the popup's
        // copies.
        mainViewModel.BaseHeroIcon = mainViewModel.BaseHeroIconParam.Clone(true);
        mainViewModel.MaterialHeroIcon = mainViewModel.MaterialHeroIconParam.Clone(true);

        mainViewModel.BaseHeroIcon.Interactable = false;
        mainViewModel.MaterialHeroIcon.Interactable = false;

        // Both copies are shown as Normal, whatever status they had when they were cloned.
        mainViewModel.BaseHeroIcon.IconStatus = HeroIconStatusType.Normal;
        mainViewModel.MaterialHeroIcon.IconStatus = HeroIconStatusType.Normal;

        mainViewModel.Price = mainViewModel.PriceParam;
    }

    public override void OnConfirmYes(PopupStrengthenCommonViewModel viewModel)
    {
        base.OnConfirmYes(viewModel);

        uFrameKernel.Instance.Publish(new ClosePopupCommand
        {
            ContentType = typeof (PopupConfirmOverLimitViewModel)
        });
    }

    public override void OnConfirmNo(PopupStrengthenCommonViewModel viewModel)
    {
        base.OnConfirmNo(viewModel);
        uFrameKernel.Instance.Publish(new ClosePopupCommand
        {
            ContentType = typeof(PopupConfirmOverLimitViewModel)
        });
    }
}
