/*
 * Runs a hero fusion screen, where the player picks two heroes from a shared hero box and spends
 * topaz to fuse them into a new hero. InitModel attaches the box and routes its load-complete and
 * click events into this controller, then clears both material slots. Once loading ends, the box
 * filter is narrowed to five-star heroes that are not in a deck, not the leader and not locked,
 * and that pass CheckHeroHasEquipToFusion. A click on a box hero toggles its selection and passes
 * a clone that shares the box entry's Data to ExecuteOnAddMaterial. OnFusion checks both slots and
 * the topaz balance, then runs a confirm popup, an equipment warning popup if needed, and the
 * fusion request.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;
using System;
using uFrame.MVVM.ViewModels;
using UnityEngine.Events;

public class HeroFusionController : HeroFusionControllerBase
{
	/// <summary>
	/// Rejects any hero whose master hero is tagged for exp or sell usage; every other hero passes.
	/// </summary>
	private static HeroChecker CheckHeroHasEquipToFusion = delegate(UserHero hero)
	{
		if (hero.MasterHero.ContainUsage(HeroUsageType.ForExp) || hero.MasterHero.ContainUsage(HeroUsageType.ForSell))
			return false;

		return true;
	};

	public override void InitializeHeroFusion(HeroFusionViewModel viewModel)
	{
		base.InitializeHeroFusion(viewModel);
	}

	//Init Model
	public override void InitModel(StrengthenCommonViewModel viewModel)
	{
		HeroFusionViewModel mainModel = viewModel as HeroFusionViewModel;
		HeroBoxViewModel commonModel = LayerManagerViewModel.GetCommonViewModel(PreloadScreenEnum.HeroBoxViewModel) as HeroBoxViewModel;
		// A new box is created only when neither the shared common box nor the view model's own
		// box exists.
		if (commonModel == null && viewModel.HeroBox == null)
			commonModel = this.CreateViewModel<HeroBoxViewModel>();
		
		//if HeroFusion had lost control HeroBox, attach it
		if (commonModel != null && commonModel.IsDifferenceParent(viewModel))
		{
			commonModel.ExecuteAttachBinding(viewModel);

			//binding events
			commonModel.BindingLoadHeroComplete(mainModel, (vm) => OnLoadHeroComplete(vm as HeroFusionViewModel));
			commonModel.BindingClickHeroInBox(mainModel, (vm, icon) => OnClickHeroInBox(vm as HeroFusionViewModel, icon));
			commonModel.CallbackRefreshData = null;
		}

		base.InitModel(viewModel);

		// The waiting popup opened below stays up until OnLoadHeroComplete publishes its close
		// command.
		mainModel.HeroBox.ExecuteOnLoadHero();
		mainModel.Material1Hero = null;
		mainModel.Material2Hero = null;
		mainModel.Material1HeroView = null;
		mainModel.Material2HeroView = null;

		uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());
	}

	//Handle load hero complete
	private void OnLoadHeroComplete(HeroFusionViewModel viewModel)
	{
		HeroSortFilter sortFilter = viewModel.HeroBox.SortFilter;
		// The filter is reset before the fusion conditions are applied, so conditions set by
		// another screen do not carry over.
		sortFilter.OnResetCondition();
		sortFilter.RarityFilter = new List<RarityType>() { RarityType.Five };
		sortFilter.IsHideInDeck = true;
		sortFilter.IsHideLeader = true;
		sortFilter.IsHideLockHero = true;
		sortFilter.CustomChecker += (hero) => CheckHeroHasEquipToFusion(hero);

		uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
		viewModel.HeroBox.ExecuteOnRefreshHero();

		// An empty list after refresh means no hero qualifies for fusion, so the player gets a
		// notice instead of an empty box.
		if (viewModel.HeroBox.IsListEmpty)
			uFrameKernel.Instance.Publish(new OpenRetryPopupCommand()
			{
				Content = Localize.Get("HAS_NOT_HERO_TO_FUSION"),
				ButtonName = Localize.Get("OK_BUTTON"),
			});
		
		uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
	}
	
	//ON FUSION: for create new hero
	public override void OnFusion(HeroFusionViewModel viewModel)
	{
		base.OnFusion(viewModel);
		// Fusion needs both slots filled; with either slot empty it shows a notice and stops.
		if (viewModel.Material1Hero == null || viewModel.Material2Hero == null)
		{
			uFrameKernel.Instance.Publish(new OpenRetryPopupCommand()
			{
				Content = Localize.Get("SELECT_MATERIAL_HERO"),
				ButtonName = Localize.Get("OK_BUTTON"),
			});

			return;
		}

		// The two chosen heroes get one more check through HeroBoxController; when it returns
		// false, nothing further happens.
		if (!HeroBoxController.CanPerformListHero(new List<HeroIconViewModel>() { viewModel.Material1Hero, viewModel.Material2Hero }))
			return;

		UserMoney userMoney = Service<UserMoneyService>.Instance.GetUserMoney();

		// A price equal to the balance is allowed: a price of 100 with 100 topaz opens the confirm
		// popup, while 99 topaz opens the lack-of-money screen.
		if (viewModel.Price <= userMoney.Topaz)
			uFrameKernel.Instance.Publish(new OpenPopupCommand()
			{
				ContentType = typeof(PopupConfirmFusionViewModel),
				OnCreatedViewModel = (vm) =>
				{
					PopupConfirmFusionViewModel popup = vm as PopupConfirmFusionViewModel;
					if (popup != null)
					{
						popup.BaseHeroIconParam = viewModel.Material1Hero;
						popup.MaterialHeroIconParam = viewModel.Material2Hero;
						popup.PriceParam = (int)viewModel.Price;
						popup.OnConfirmCallBack = OnCallbackCheckHeroEquip;
						// ObjParam carries the view model so that OnCallbackCheckHeroEquip can
						// read it back from obj[0].
						popup.ObjParam = new object[] { viewModel };
					}
				}
			});
		else
			Service<ShopService>.Instance.ShowLackOfMoney(CurrencyType.Topaz);
	}

	private void OnCallbackCheckHeroEquip(object[] obj)
	{
		HeroFusionViewModel viewModel = (HeroFusionViewModel)obj[0];
		// The warning popup appears only when at least one material has equipment. Both paths hand
		// OnConfirmCallback the same array shape: the view model, then the price as an int.
		if (!viewModel.Material1Hero.Hero.HasEquipment && !viewModel.Material2Hero.Hero.HasEquipment)
			OnConfirmCallback(new object[] { viewModel, (int)viewModel.Price });
		else
			uFrameKernel.Instance.Publish(new OpenPopupCommand()
			{
				ContentType = typeof(PopupCheckHeroEquipViewModel),
				OnCreatedViewModel = (vm) =>
				{
					PopupCheckHeroEquipViewModel popup = vm as PopupCheckHeroEquipViewModel;
					if (popup != null)
					{
						popup.BaseHeroIconParam = viewModel.Material1Hero;
						popup.MaterialHeroIconParam = viewModel.Material2Hero;
						popup.TopazToFusion = (int)viewModel.Price;
						popup.OnConfirmCallBack = OnConfirmCallback;
						popup.ObjParam = new object[] { viewModel, (int)viewModel.Price };
					}
				}
			});
	}

	/// <summary>
	/// obj[0] must be the fusion view model and obj[1] a boxed int, or the casts throw.
	/// </summary>
	private void OnConfirmCallback(object[] obj)
	{
		HeroFusionViewModel viewModel = (HeroFusionViewModel)obj[0];

		// The request holds both material heroes, a copy of the configured packages, the topaz
		// cost taken from obj[1] and the configured success rate.
		UserStrengthenService.FusionBLResult result = new UserStrengthenService.FusionBLResult();
		result.MaterialHeroes = new List<UserHero>();
		result.MaterialHeroes.Add(viewModel.Material1Hero.Hero);
		result.MaterialHeroes.Add(viewModel.Material2Hero.Hero);
		result.Pakages = new List<CommonItem>();
		result.Pakages.AddRange(Service<UserStrengthenService>.Instance.FusionConfigs.Packages);
		result.TopazCost = (int)obj[1];
		result.SuccessRate = Service<UserStrengthenService>.Instance.FusionConfigs.SuccessRate;

		Service<UserStrengthenService>.Instance.OnHeroFusionLogic(result,
		(rls) =>
		{
			if (rls.IsFusionSuccess)
			{
				// The new hero is looked up by the returned id. If the lookup finds nothing,
				// neither the result screen nor the box refresh happens.
				result.HeroResult = DataService<long, UserData>.Instance.Get<UserHero>(rls.UserHeroId);
				if (result.HeroResult != null)
				{
					uFrameKernel.Instance.Publish(new OpenScreenCommand()
					{
						ContentType = typeof(CharFusionViewModel),
						OnCreatedViewModel = vm =>
						{
							CharFusionViewModel npc = vm as CharFusionViewModel;
							if (npc != null)
							{
								npc.ResultFusion = result;
								npc.CharFusionType = CharFusionType.CharFusion;
							}
						},
						DestroyWhenClose = true,
						AllowBack = false,
					});

					//OnRefreshHero
					OnRefreshHero(viewModel);
				}
			}
			else
			{
				uFrameKernel.Instance.Publish(new OpenRetryPopupCommand()
				{
					Content = Localize.Get("ERROR_MESSAGE_FUSION_FAIL"),
					ButtonName = Localize.Get("OK_BUTTON"),
				});
			}
		});
	}

	//OnRefresh Hero
	private void OnRefreshHero(HeroFusionViewModel viewModel)
	{
		// Entries are matched by Data and removed from both the filtered and the full list. This
		// runs before the slots are cleared, because it reads Data from them.
		viewModel.HeroBox.HeroList.Remove(viewModel.Material1Hero.Data);
		viewModel.HeroBox.HeroList.Remove(viewModel.Material2Hero.Data);
		viewModel.HeroBox.AllHeroList.Remove(viewModel.Material1Hero.Data);
		viewModel.HeroBox.AllHeroList.Remove(viewModel.Material2Hero.Data);
		viewModel.Material1Hero = null;
		viewModel.Material2Hero = null;
		viewModel.Material1HeroView = null;
		viewModel.Material2HeroView = null;

		viewModel.HeroBox.ExecuteOnRefreshHero();
		// Price goes to 0 after the refresh; SuccessRate is left as it was.
		viewModel.Price = 0;
	}

	//ON clicking hero in Box
	private void OnClickHeroInBox(HeroFusionViewModel viewModel, HeroIconViewModel heroIcon)
	{
		OnSelectMaterialHero(viewModel, heroIcon);
	}

	//Add hero for fusion
	public override void OnAddMaterial(StrengthenCommonViewModel viewModel, HeroIconViewModel heroIcon)
	{
		base.OnAddMaterial(viewModel, heroIcon);

		//Xet gia tri
		HeroFusionViewModel mainViewModel = viewModel as HeroFusionViewModel;
		// Slot 1 fills first, then slot 2. If both are full the icon is dropped, but price and
		// success rate are still set from the config.
		if (mainViewModel.Material1Hero == null)
		{
			mainViewModel.Material1Hero = heroIcon;
			// Clicking the icon in a slot routes back to the matching reset handler, which empties
			// that slot.
			mainViewModel.Material1Hero.OnClickHeroIcon.Subscribe((command) => mainViewModel.ExecuteOnResetBaseHero(command.Sender as HeroIconViewModel));
			mainViewModel.Material1Hero.IconStatus = HeroIconStatusType.Normal;
		}
		else if (mainViewModel.Material2Hero == null)
		{
			mainViewModel.Material2Hero = heroIcon;
			mainViewModel.Material2Hero.OnClickHeroIcon.Subscribe((command) => mainViewModel.ExecuteOnResetMaterialHero(command.Sender as HeroIconViewModel));
			mainViewModel.Material2Hero.IconStatus = HeroIconStatusType.Normal;
		}

		//Xet gia tien
		mainViewModel.Price = Service<UserStrengthenService>.Instance.FusionConfigs.TopazRequired;
		mainViewModel.SuccessRate = Service<UserStrengthenService>.Instance.FusionConfigs.SuccessRate;
	}

	//On selecting materials hero
	private void OnSelectMaterialHero(HeroFusionViewModel viewModel, HeroIconViewModel heroIcon)
	{
		// A click on an already selected hero deselects it, so clicking toggles selection.
		if (heroIcon.IconStatus == HeroIconStatusType.Selected)
		{
			viewModel.ExecuteOnRemoveMaterial(heroIcon);
		}
		else
		{
			HeroFusionViewModel mainViewModel = viewModel;
			// A third pick while both slots are full is ignored and the icon keeps its status.
			if (mainViewModel.Material1Hero == null || mainViewModel.Material2Hero == null)
			{
				heroIcon.IconStatus = HeroIconStatusType.Selected;
				heroIcon.Data.IconStatus = heroIcon.IconStatus;

				// The clone shares Data with the box entry, which lets OnRemoveMaterial and the
				// reset handlers match a slot to its box icon by Data.
				HeroIconViewModel vm = heroIcon.Clone<HeroIconViewModel>();
				vm.Data = heroIcon.Data;

				viewModel.ExecuteOnAddMaterial(vm);
			}
		}
	}

	//Remove hero for fusion
	public override void OnRemoveMaterial(StrengthenCommonViewModel viewModel, HeroIconViewModel heroIcon)
	{
		base.OnRemoveMaterial(viewModel, heroIcon);

		HeroFusionViewModel mainViewModel = viewModel as HeroFusionViewModel;

		//Sync status
		heroIcon.Data.IconStatus = HeroIconStatusType.Normal;
		heroIcon.IconStatus = heroIcon.Data.IconStatus;

		if (heroIcon.Data.ViewModel != null && heroIcon != heroIcon.Data.ViewModel)
			heroIcon.Data.ViewModel.IconStatus = heroIcon.Data.IconStatus;

		//clear material slot
		if (mainViewModel.Material1Hero != null && mainViewModel.Material1Hero.Data == heroIcon.Data)
			mainViewModel.Material1Hero = null;
		else
			if (mainViewModel.Material2Hero != null && mainViewModel.Material2Hero.Data == heroIcon.Data)
				mainViewModel.Material2Hero = null;

		//clear price
		if (mainViewModel.Material1Hero == null && mainViewModel.Material2Hero == null)
		{
			// Price and success rate are cleared only when both slots are empty; removing one of
			// two materials keeps the price.
			mainViewModel.Price = 0;
			mainViewModel.SuccessRate = 0;
		}
	}

	public override void OnChangBoxDescription(StrengthenCommonViewModel viewModel, string arg)
	{
		base.OnChangBoxDescription(viewModel, arg);
		
		HeroFusionViewModel mainViewModel = viewModel as HeroFusionViewModel;
		if (mainViewModel.HeroBox != null)
		{
			// The description goes to the box only when one is attached.
			mainViewModel.HeroBox.BoxDescription = arg;
		}
	}

	public override void OnResetBaseHero(StrengthenCommonViewModel viewModel, HeroIconViewModel arg)
	{
		base.OnResetBaseHero(viewModel, arg);

		HeroFusionViewModel mainViewModel = viewModel as HeroFusionViewModel;
		// The slot is emptied only when the clicked icon's Data matches the hero in slot 1.
		if(arg.Data == mainViewModel.Material1Hero.Data)
			OnRemoveMaterial(mainViewModel, mainViewModel.Material1Hero);
	}

	public override void OnResetMaterialHero(StrengthenCommonViewModel viewModel, HeroIconViewModel arg)
	{
		base.OnResetMaterialHero(viewModel, arg);
		HeroFusionViewModel mainViewModel = viewModel as HeroFusionViewModel;
		// The same Data match applies to slot 2.
		if (arg.Data == mainViewModel.Material2Hero.Data)
			OnRemoveMaterial(mainViewModel, mainViewModel.Material2Hero);
	}

}
