/*
 * Sets up the fusion confirm popup from its parameters. The base and material hero icons are
 * cloned and made non-interactive, and the price is copied. Yes and No both close this popup once
 * their base handlers have run.
 */
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Popup confirm fusion.
/// </summary>
public class PopupConfirmFusionController : PopupConfirmFusionControllerBase
{
    public override void InitializePopupConfirmFusion(PopupConfirmFusionViewModel viewModel)
    {
        base.InitializePopupConfirmFusion(viewModel);
    }

    /// <summary>
    /// Init base in popup
    /// </summary>
    public override void InitPopupModel(PopupStrengthenCommonViewModel viewModel)
    {
        base.InitPopupModel(viewModel);
        var mainViewModel = viewModel as PopupConfirmFusionViewModel;

        // The popup works on clones, so disabling interaction does not touch the icons passed in
        // as parameters.
        mainViewModel.BaseHeroIcon = mainViewModel.BaseHeroIconParam.Clone(true);
        mainViewModel.MaterialHeroIcon = mainViewModel.MaterialHeroIconParam.Clone(true);
        mainViewModel.BaseHeroIcon.Interactable = false;
        mainViewModel.MaterialHeroIcon.Interactable = false;

        mainViewModel.Price = mainViewModel.PriceParam;
    }

    public override void OnConfirmYes(PopupStrengthenCommonViewModel viewModel)
    {
        // Any work tied to Yes is left to the base handler; this override only closes the popup
        // afterwards.
        base.OnConfirmYes(viewModel);

        uFrameKernel.Instance.Publish(new ClosePopupCommand
        {
            ContentType = typeof (PopupConfirmFusionViewModel)
        });
    }

    public override void OnConfirmNo(PopupStrengthenCommonViewModel viewModel)
    {
        base.OnConfirmNo(viewModel);
        uFrameKernel.Instance.Publish(new ClosePopupCommand
        {
            ContentType = typeof(PopupConfirmFusionViewModel)
        });
    }
}
