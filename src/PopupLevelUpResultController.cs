/*
 * Fills the level-up result popup from the new hero and the consumed materials, adding experience
 * and highlighting on a big success. Either button closes the popup and then opens the hero
 * level-up screen. Tutorial triggers fire when the result is initialised and again after the
 * level-up screen has shown.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class PopupLevelUpResultController : PopupLevelUpResultControllerBase
{
    public PopupLevelUpResultController()
    {
    }

    public override void InitializePopupLevelUpResult(PopupLevelUpResultViewModel viewModel)
    {
        base.InitializePopupLevelUpResult(viewModel);
    }

    public override void InitPopupModel(PopupStrengthenCommonViewModel viewModel)
    {
        base.InitPopupModel(viewModel);
        var popupViewModel = (PopupLevelUpResultViewModel)viewModel;
        // The base icon is created only on the first init; later inits reuse it and just swap its
        // Hero.
        if (popupViewModel.BaseHeroIcon == null)
        {
            popupViewModel.BaseHeroIcon = this.CreateViewModel<HeroIconViewModel>();
            popupViewModel.BaseHeroIcon.Interactable = false;
        }

        popupViewModel.BaseHeroIcon.Hero = popupViewModel.NewUserHero;
        popupViewModel.BaseHeroIcon = popupViewModel.BaseHeroIcon;
        popupViewModel.BaseHeroIcon.ExecuteOnInitHeroIcon();

        popupViewModel.HeaderTitle = popupViewModel.IsBigSuccess
            ? Localize.Get("LevelUp_Result_Header_BigSuccess")
            : Localize.Get("LevelUp_Result_Header_Normal");
        // Clearing first stops repeated inits from stacking copies of the same materials.
        popupViewModel.Materials.Clear();
        foreach (var material in popupViewModel.MaterialsParam)
        {
            var materialIcon = material.Clone(true);
            popupViewModel.Materials.Add(materialIcon);
            if (popupViewModel.IsBigSuccess)
            {
                // Only the icon clones get the bonus; e.g. a DoubleExp of 100 with a
                // BigSuccessFator of 50 becomes 150 on the icon.
                materialIcon.DoubleExp += popupViewModel.BigSuccessFator;
            }

            materialIcon.ExecuteOnChangeLabel(HeroIconLabelStatus.Exp);
            materialIcon.IsHighlightLabel = popupViewModel.IsBigSuccess;
        }

        Service<TutorialService>.Instance.NotifyShow(TutorialTrigger.ShowStrengthenResult);
    }

    public override void OnConfirmYes(PopupStrengthenCommonViewModel viewModel)
    {
        base.OnConfirmYes(viewModel);
        uFrameKernel.Instance.Publish(new ClosePopupCommand() {ContentType = typeof (PopupLevelUpResultViewModel)});
        // Runs after the close is published, so the screen is requested once the popup has already
        // been asked to close.
        OpenLevelUpScreen();
    }

    void OpenLevelUpScreen()
    {
        uFrameKernel.Instance.Publish(new OpenScreenCommand()
        {
            ContentType = typeof(HeroLevelUpViewModel),
            AfterShow = viewModel =>
            {
                Service<TutorialService>.Instance.NotifyShow(TutorialTrigger.ShowStrengthenScreen);
            },
        });
    }

    public override void OnConfirmNo(PopupStrengthenCommonViewModel viewModel)
    {
        base.OnConfirmNo(viewModel);
        uFrameKernel.Instance.Publish(new ClosePopupCommand() {ContentType = typeof (PopupLevelUpResultViewModel)});
        OpenLevelUpScreen();
    }
}
