/*
 * Routes the hero menu's buttons to hero screens and one popup. Each handler runs its base method,
 * then gives CheckMaintenanceFeature a feature key and a callback, and publishes the open command
 * only inside that callback. Two handlers share state through UserBattleDeckService. The deck
 * handler writes a battle type, index and review flag to that service. The formation handler
 * copies the service's current deck into the new view model, so what it receives depends on the
 * deck state the service holds at that moment.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using UnityEngine.SceneManagement;
using uFrame.Kernel;
/// <summary>
/// Client Controller class for defining the behaviours for the HeroMenu ViewModel
/// </summary>
public class HeroMenuController : HeroMenuControllerBase
{
	public HeroMenuController()
	{
	}


	public override void InitializeHeroMenu(HeroMenuViewModel viewModel)
	{
		base.InitializeHeroMenu(viewModel);
	}
	public override void OpenHeroList(HeroMenuViewModel viewModel)
	{
		base.OpenHeroList(viewModel);
		Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.HERO_LIST, () => {
            this.uFrame().Publish(new OpenScreenCommand
            {
                ContentType = typeof(HeroListViewModel)
            });
        });
		
	}
	public override void OpenHeroDeck(HeroMenuViewModel viewModel)
	{
		base.OpenHeroDeck(viewModel);
		Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.HERO_EDIT_DECK, () => {
			// These three values are written to the shared deck service before the command is
			// published, so they are already set when the deck screen is created: the campaign
			// battle type, the first deck (index 0) and review-all mode.
			Service<UserBattleDeckService>.Instance.CurrentBattleType = MasterBattleType.BattleCampaign;
			Service<UserBattleDeckService>.Instance.Index = 0;
			Service<UserBattleDeckService>.Instance.IsReviewAllDeck = true;
			this.uFrame().Publish(new OpenScreenCommand
			{
				ContentType = typeof(HeroDeckViewModel)
			});
		});
	}
	public override void OpenHeroLevelUp(HeroMenuViewModel viewModel)
	{
		base.OpenHeroLevelUp(viewModel);
		Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.HERO_STRENGTHEN, () => {
            this.uFrame().Publish(new OpenScreenCommand
            {
                ContentType = typeof(HeroLevelUpViewModel),
                IgnoreKeepPrevious = true,
                OnCreatedViewModel = m =>
                {
                    var pm = (HeroLevelUpViewModel)m;
                    if (pm != null)
                    {
                        // Asks the level-up screen to clear its last result, and only when the
                        // created model is not null.
                        pm.IsClearLastResult = true;
                    }
                }
            });
        });
	}
	public override void OpenHeroEvolution(HeroMenuViewModel viewModel)
	{
		base.OpenHeroEvolution(viewModel);
		Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.HERO_EVOL, () => {
            // Evolution differs from the other entries: it opens the strengthen menu as a popup,
            // and HeroStrengthenMenuController then opens the rank-up, over-limit and fusion
            // screens from it.
            this.uFrame().Publish(new OpenPopupCommand
            {
                ContentType = typeof(HeroStrengthenMenuViewModel)
            });
        });
	}
	public override void OpenSellHero(HeroMenuViewModel viewModel)
	{
		base.OpenSellHero(viewModel);
		Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.HERO_SELL, () => {
            this.uFrame().Publish(new OpenScreenCommand
            {
                ContentType = typeof(SellHeroViewModel)
            });
        });
	}
	public override void OpenHeroFormation(HeroMenuViewModel viewModel)
	{
		base.OpenHeroFormation(viewModel);
		Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.HERO_FORMATION, () => {
            this.uFrame().Publish(new OpenScreenCommand
            {
                ContentType = typeof(FormationSpineViewModel),
                OnCreatedViewModel = vm =>
                {
                    var m = (FormationSpineViewModel)vm;
                    // The deck is read when the view model is created, so it reflects whatever the
                    // service holds at that time, including any index and battle type left by an
                    // earlier OpenHeroDeck. ShowLoading requests a loading indicator for this
                    // screen.
                    m.UserDeck = Service<UserBattleDeckService>.Instance.GetCurrentDeck();
                },
                ShowLoading=true
            });
        });
	}
	public override void OpenCodex(HeroMenuViewModel viewModel)
	{
		base.OpenCodex(viewModel);
        Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.HERO_CODEX, () => {
            this.uFrame().Publish(new OpenScreenCommand
            {
                ContentType = typeof(HeroCollectionViewModel)
            });
        });
	}
	public override void OpenMaterial(HeroMenuViewModel viewModel)
	{
		base.OpenMaterial(viewModel);
		Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.HERO_ITEM_LIST, () => {
            this.uFrame().Publish(new OpenScreenCommand
            {
                ContentType = typeof(GameItemListViewModel)
            });
        });
	}
}
