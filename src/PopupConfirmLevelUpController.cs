/*
 * Sets up the level-up confirm popup. Each icon in MaterialListParam is cloned into MaterialList,
 * the price is copied, and the base hero icon is shown as non-interactive with Normal status. Yes
 * and No both close the popup after their base handlers.
 */
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Popup confirm level up.
/// </summary>
public class PopupConfirmLevelUpController : PopupConfirmLevelUpControllerBase
{
    public override void InitializePopupConfirmLevelUp(PopupConfirmLevelUpViewModel viewModel)
    {
        base.InitializePopupConfirmLevelUp(viewModel);
    }

    /// <summary>
    /// Init base in popup
    /// </summary>
    public override void InitPopupModel(PopupStrengthenCommonViewModel viewModel)
    {
        base.InitPopupModel(viewModel);
        var mainViewModel = viewModel as PopupConfirmLevelUpViewModel;
        // The list is cleared first, so a popup shown again does not keep the materials from the
        // last time.
        mainViewModel.MaterialList.Clear();
        foreach (HeroIconViewModel vm in mainViewModel.MaterialListParam)
        {
            mainViewModel.MaterialList.Add(vm.Clone(true));
        }

        mainViewModel.Price = mainViewModel.PriceParam;
        // Unlike the materials, the base hero icon is used as passed in rather than cloned, so the
        // Interactable and IconStatus changes are made on that same object.
        mainViewModel.BaseHeroIcon = mainViewModel.HeroIconParam;
        mainViewModel.BaseHeroIcon.Interactable = false;
        mainViewModel.BaseHeroIcon.IconStatus = HeroIconStatusType.Normal;
    }

    public override void OnConfirmYes(PopupStrengthenCommonViewModel viewModel)
    {
        base.OnConfirmYes(viewModel);

        uFrameKernel.Instance.Publish(new ClosePopupCommand
        {
            ContentType = typeof (PopupConfirmLevelUpViewModel)
        });
    }

    public override void OnConfirmNo(PopupStrengthenCommonViewModel viewModel)
    {
        base.OnConfirmNo(viewModel);
        uFrameKernel.Instance.Publish(new ClosePopupCommand
        {
            ContentType = typeof(PopupConfirmLevelUpViewModel)
        });
    }
}
