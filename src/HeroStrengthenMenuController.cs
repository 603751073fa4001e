/*
 * Handles the strengthen menu popup. Three handlers open the rank-up, over-limit and fusion
 * screens once CheckMaintenanceFeature runs their callback, each with IgnoreKeepPrevious set.
 * BackToHeroMenu closes the popup by its own view model type without any maintenance check.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using UnityEngine.SceneManagement;
using uFrame.Kernel;
/// <summary>
/// Client Controller class for defining the behaviours for the HeroStrengthenMenu ViewModel
/// </summary>
public class HeroStrengthenMenuController : HeroStrengthenMenuControllerBase
{
    public HeroStrengthenMenuController()
	{
	}


	public override void InitializeHeroStrengthenMenu(HeroStrengthenMenuViewModel viewModel)
	{
		base.InitializeHeroStrengthenMenu(viewModel);
	}
	public override void OpenHeroRankUp(HeroStrengthenMenuViewModel viewModel)
	{
		base.OpenHeroRankUp(viewModel);
		Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.HERO_EVOL_RANKUP, () => {
			// The rank-up tutorial is started before the screen is published. AfterShow then
			// reports ShowRankUpScreen to the tutorial service, so that notification comes only
			// after the screen has been shown.
			Service<TutorialService>.Instance.ExecuteIfNotFinished(TutorialDefine.RankUp);
            this.uFrame().Publish(new OpenScreenCommand
            {
                ContentType = typeof(HeroRankUpNewViewModel),
                IgnoreKeepPrevious = true,
				AfterShow=vm=> {
					Service<TutorialService>.Instance.NotifyShow(TutorialTrigger.ShowRankUpScreen);
				}
            });
        });
	}
	public override void BackToHeroMenu(HeroStrengthenMenuViewModel viewModel)
	{
		base.BackToHeroMenu(viewModel);
		// The ContentType must match the type OpenHeroEvolution opened,
		// HeroStrengthenMenuViewModel, for this command to close that same popup.
		this.uFrame().Publish(new ClosePopupCommand
		{
			ContentType=typeof(HeroStrengthenMenuViewModel)
		});
	}
	public override void OpenHeroOverLimit(HeroStrengthenMenuViewModel viewModel)
	{
		base.OpenHeroOverLimit(viewModel);
		Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.HERO_EVOL_OVER_LIMIT, () => {
            this.uFrame().Publish(new OpenScreenCommand
            {
                ContentType = typeof(HeroOverLimitNewViewModel),
                IgnoreKeepPrevious = true
            });
        });
	}
	public override void OpenHeroFusion(HeroStrengthenMenuViewModel viewModel)
	{
		base.OpenHeroFusion(viewModel);
		Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.HERO_EVOL_FUSION, () => {
            this.uFrame().Publish(new OpenScreenCommand
            {
                ContentType = typeof(HeroFusionViewModel),
                IgnoreKeepPrevious = true
            });
        });
	}
}
