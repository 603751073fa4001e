/*
 * Runs a screen where the user picks a base hero and a material hero from a shared hero box, then
 * pays gold and a rainbow material to expand an equipment slot on the base hero. InitModel
 * attaches the hero box and starts loading, and OnLoadHeroComplete then opens the base tab. Box
 * clicks are routed by CurrentTab to base or material selection. Setting a base switches the box
 * filter to material candidates, and each material change recomputes Price and RainbowPrice in
 * CalculateCost. OnHeroExpandEquip checks the selection, gold and rainbow, then chains two popups
 * before RunExpandEquip sends the request and RefreshUIAfterComplete removes the consumed
 * material. Selection status is kept both on icon view models and on their Data object, which
 * clones share with the box icons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using uFrame.MVVM.ViewModels;
using com.lanbeto.aya2.flatbuffers.common;

public class HeroExpandEquipController:HeroExpandEquipControllerBase
{

	#region implemented abstract members of ViewModel
    /// <summary>
    /// Only defers to the base initializer; the hero box wiring and loading happen in InitModel.
    /// </summary>
    public override void InitializeHeroExpandEquip (HeroExpandEquipViewModel viewModel)
    {
        base.InitializeHeroExpandEquip(viewModel);
    }
    /// <summary>
    /// Attaches the hero box and its callbacks to this screen, then either aborts when no rainbow
    /// material exists or starts loading heroes.
    /// </summary>
    public override void InitModel(StrengthenCommonViewModel viewModel)
    {
        var model = viewModel as HeroExpandEquipViewModel;
        var heroBoxViewModel = LayerManagerViewModel.GetCommonViewModel (PreloadScreenEnum.HeroBoxViewModel) as HeroBoxViewModel;
        // A new box is created only when there is neither a preloaded box nor one already on the
        // view model; if only viewModel.HeroBox exists, heroBoxViewModel stays null and the
        // binding block below is skipped.
        if((heroBoxViewModel == null) && (viewModel.HeroBox == null))
        {
            heroBoxViewModel = this.CreateViewModel<HeroBoxViewModel>();
        }

        // Binding runs only when IsDifferenceParent returns true for this view model, so the
        // callbacks are not attached again when that check returns false.
        if 
        (
            heroBoxViewModel != null &&
            heroBoxViewModel.IsDifferenceParent(viewModel)
        )
        {
            heroBoxViewModel.ExecuteAttachBinding(viewModel);

            // The box callbacks hand back the parent view model, so it is cast to
            // HeroExpandEquipViewModel before reaching the handlers below.
            heroBoxViewModel.BindingLoadHeroComplete(model, vm => OnLoadHeroComplete((HeroExpandEquipViewModel)(vm)));
            heroBoxViewModel.BindingClickHeroInBox(model, (vm, icon) => OnClickHeroInBox((HeroExpandEquipViewModel)(vm), icon));
            // After the box refreshes its data, the current base icon re-runs its icon init so the
            // base slot matches the refreshed data.
            heroBoxViewModel.CallbackRefreshData = () =>
            {
                if(viewModel.BaseHero !=null)
                {
                    viewModel.BaseHero.ExecuteOnInitHeroIcon();
                }
            };
        }

        // The base initializer runs after the binding, and the cast result is checked only
        // afterwards, so the box is attached even when the view model is of another type.
        base.InitModel(viewModel);

        if(model == null)
            return;

        // Without a rainbow material entry the screen closes its own top layer and shows an alert
        // instead of loading heroes.
        if(Service<MaterialService>.Instance.Rainbow ==null)
        {
            Publish(new CloseTopLayerCommand());
            this.Publish(new OpenAlertPopupCommand()
                {
                    Content = Localize.Get("PopupHeroExpandEquip_NoRainbow"),
                });
        }
        else
        {
            model.HeroBox.ExecuteOnLoadHero();
            // Clears any base, and with it the material, left from an earlier visit.
            model.ExecuteOnSetBaseHero(null);
            // Resetting CurrentTab to None keeps the next base-tab switch from being skipped by
            // the same-tab check in OnBaseTab.
            model.CurrentTab = MenuTabType.None;

            // The waiting popup opened here is closed in OnLoadHeroComplete when the box reports
            // the load is done.
            uFrame.Kernel.uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());
        }

    }

    private void OnLoadHeroComplete (HeroExpandEquipViewModel viewModel)
    {
        uFrame.Kernel.uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
        viewModel.HeroBox.ExecuteOnRefreshHero();
        viewModel.ExecuteOnBaseTab();
    }

    /// <summary>
    /// Clicks arrive from the box; when CurrentTab is None or any other value the click is ignored.
    /// </summary>
    private void OnClickHeroInBox (HeroExpandEquipViewModel viewModel, HeroIconViewModel heroIcon)
    {
        if(viewModel.CurrentTab == MenuTabType.BaseTab)
        {
            OnSelectBaseHero(viewModel,heroIcon);
        }
        else if(viewModel.CurrentTab == MenuTabType.MaterialTab)
        {
            OnSelectMaterialHero(viewModel, heroIcon);
        }
    }
    /// <summary>
    /// Toggles base selection. Clicking a Selected icon deselects it and clears the base. Otherwise
    /// the previous base is reset to Normal on its Data and on Data.ViewModel, then the clicked
    /// icon is marked Selected and a clone that shares its Data becomes the base. Example: base A
    /// is set and B is clicked, so A's Data turns Normal, the base is cleared, B turns Selected and
    /// a clone of B is set.
    /// </summary>
    private void OnSelectBaseHero(HeroExpandEquipViewModel viewModel, HeroIconViewModel heroIcon)
    {
        if(heroIcon.IconStatus == HeroIconStatusType.Selected)
        {
            heroIcon.IconStatus = HeroIconStatusType.Normal;
            heroIcon.Data.IconStatus = heroIcon.IconStatus;
            viewModel.ExecuteOnSetBaseHero(null);

            return;
        }
        else
        { 
            if(viewModel.BaseHero != null)
            {
                viewModel.BaseHero.Data.IconStatus = HeroIconStatusType.Normal;
                if(viewModel.BaseHero.Data.ViewModel != null)
                {
                    viewModel.BaseHero.Data.ViewModel.IconStatus = HeroIconStatusType.Normal;
                }
                // A reference comparison; the stored base is a clone, so this matches only when
                // that clone itself is passed in, as OnResetBaseHero does, and then the base is
                // cleared without selecting anything new.
                if(viewModel.BaseHero == heroIcon)
                {
                    viewModel.ExecuteOnSetBaseHero(null);
                    return;
                }
                else
                    viewModel.ExecuteOnSetBaseHero(null);
            }
            heroIcon.IconStatus = HeroIconStatusType.Selected;
            heroIcon.Data.IconStatus = heroIcon.IconStatus;

            var newViewModel = heroIcon.Clone();
            newViewModel.Data = heroIcon.Data;
            viewModel.ExecuteOnSetBaseHero(newViewModel);
        }

    }

    /// <summary>
    /// Material selection needs a base hero first. A Selected icon is deselected, and an unselected
    /// one is set as material, after a confirmation popup when the hero is in a user deck. Choosing
    /// No leaves the selection unchanged.
    /// </summary>
    private void OnSelectMaterialHero(HeroExpandEquipViewModel viewModel, HeroIconViewModel heroIcon)
    {
        if(viewModel.BaseHero == null)
            return;
        if(heroIcon.IconStatus == HeroIconStatusType.Selected)
        {
            heroIcon.Data.IconStatus = HeroIconStatusType.Normal;
            heroIcon.IconStatus = heroIcon.Data.IconStatus;

            viewModel.ExecuteOnAddMaterial(null);
        }
        else
        {
            if (Service<UserDeckService>.Instance.IsUserHeroInDeck (heroIcon.Hero.Id))
            {
                uFrame.Kernel.uFrameKernel.Instance.Publish(new OpenConfirmPopupCommand()
                    {
                        Content = Localize.Get("HERO_IN_TEAM_WARNING"),
                        CallbackNo = () =>
                        {

                        },
                        CallbackYes = () =>
                        {
                            OnSetMaterialHero(viewModel,heroIcon);
                        }
                    }
                );
            }
            else
            {
                OnSetMaterialHero(viewModel,heroIcon);
            }
        }
    }
    /// <summary>
    /// Compares by the shared Data reference, so choosing the hero that is already the material
    /// clears it like a toggle, while choosing another hero clears the old material and then sets
    /// the new one.
    /// </summary>
    private void OnSetMaterialHero(HeroExpandEquipViewModel viewModel, HeroIconViewModel heroIcon)
    {
        if(viewModel.MaterialHero !=null)
        {
            bool isAddMaterial = true;
            if(viewModel.MaterialHero.Data == heroIcon.Data)
            {
                isAddMaterial = false;
            }
            viewModel.ExecuteOnAddMaterial(null);
            if(!isAddMaterial)
                return;
        }

        // Data and the box icon are both marked Selected before a Data-sharing clone is passed to
        // OnAddMaterial.
        heroIcon.Data.IconStatus = HeroIconStatusType.Selected;
        heroIcon.IconStatus = heroIcon.Data.IconStatus;

        var newViewModel = heroIcon.Clone();
        newViewModel.Data = heroIcon.Data;
        viewModel.ExecuteOnAddMaterial(newViewModel);
    }

    /// <summary>
    /// Checks run in order: both heroes chosen, the material passes CanPerformListHero, enough
    /// gold, enough rainbow. The first failure returns. When both heroes are missing, the material
    /// message is shown.
    /// </summary>
    public override void OnHeroExpandEquip(HeroExpandEquipViewModel viewModel)
    {
        base.OnHeroExpandEquip(viewModel);
        if(viewModel.BaseHero == null|| viewModel.MaterialHero == null)
        {
            if(viewModel.MaterialHero == null)
            {
                uFrame.Kernel.uFrameKernel.Instance.Publish(new OpenRetryPopupCommand()
                    {
                        Content = Localize.Get("SELECT_MATERIAL_HERO"),
                        ButtonName = Localize.Get("OK_BUTTON")
                    });
            }
            else
            {
                uFrame.Kernel.uFrameKernel.Instance.Publish(new OpenRetryPopupCommand()
                    {
                        Content = Localize.Get("SELECT_BASE_HERO"),
                        ButtonName = Localize.Get("OK_BUTTON")
                    });
            }

            return;
        }

        // Only the material hero is passed to CanPerformListHero; on false this method returns
        // without a popup of its own.
        List<HeroIconViewModel> listHeroForCheck = new List<HeroIconViewModel>() { viewModel.MaterialHero };

        bool checkResult = HeroBoxController.CanPerformListHero(listHeroForCheck);
        if (checkResult == false) return;

        UserMoney userMoney = Service<UserMoneyService>.Instance.GetUserMoney();
        if (viewModel.Price > userMoney.Gold)
        {
            Service<ShopService>.Instance.ShowLackOfMoney(CurrencyType.Gold);
            return;
        }
        // A null RainbowPrice counts as not enough. Example: NumRequest 3 against a Quantity of 2
        // shows the not-enough-rainbow popup.
        if(viewModel.RainbowPrice == null || viewModel.RainbowPrice.NumRequest > Service<MaterialService>.Instance.Rainbow.Quantity)
        {
            this.Publish(new OpenRetryPopupCommand()
                {
                    Content = Localize.Get("ERROR_MESSAGE_NOT_ENOUGH_RAINBOW"),
                    ButtonName =  Localize.Get("OK_BUTTON"),
                    Action = null
                });
            return;
        }

        // First confirmation popup. The screen view model travels through ObjParam and comes back
        // as objs[0] in the confirm callback, which opens the slot chooser.
        this.Publish(new OpenPopupCommand()
        {
            ContentType = typeof(PopupHeroExpandEquipViewModel),
            OnCreatedViewModel = vm =>
            {
                var popupModel = vm as PopupHeroExpandEquipViewModel;
                if (popupModel != null)
                {
                    popupModel.BaseHeroIconParam = viewModel.BaseHero;
                    popupModel.MaterialHeroIconParam = viewModel.MaterialHero;
                    // Price is cast to int for this popup, while the slot popup later receives it
                    // uncast.
                    popupModel.PriceParam = (int)viewModel.Price;
                    popupModel.RainbowPriceParam = viewModel.RainbowPrice;
                    popupModel.TitleParam = Localize.Get("EQUIP_EXPAND_CONFIRM1_TITLE");
                    popupModel.MessageParam = Localize.Get("EQUIP_EXPAND_CONFIRM1_MESSAGE");
                    popupModel.TextYesParam = Localize.Get("EQUIP_EXPAND_CONFIRM1_YES");
                    popupModel.TextNoParam = Localize.Get("TEXT_CANCEL");
                    popupModel.OnConfirmCallBack = (objs) =>
                    {
                        ShowConfirmSlot((HeroExpandEquipViewModel)objs[0]);
                    };

                    popupModel.ObjParam = new object[]
                    {
                        viewModel
                    };
                }
            }
        });
    }

    /// <summary>
    /// Builds weapon and armor slot options for the base hero and opens the slot confirmation popup
    /// with RunExpandEquip as its callback.
    /// </summary>
    void ShowConfirmSlot(HeroExpandEquipViewModel viewModel)
    {
        var userHero = viewModel.BaseHero.Hero;
        var listTypes = new List<EquipTypeSlotViewModel>();
        var weaponViewModel = this.CreateViewModel<EquipTypeSlotViewModel>();
        weaponViewModel.TypeEquip = EquipSlotType.Weapon;
        var weaponCount = userHero.HeroEquips.Count(x => x.TypeEquip == EquipSlotType.Weapon);
        // A slot type is disabled once the base hero has two or more equips of that type. Example:
        // 2 weapons and 1 armor disables only the weapon option.
        weaponViewModel.IsDisable = weaponCount >= 2;
        listTypes.Add(weaponViewModel);

        var armorViewModel = this.CreateViewModel<EquipTypeSlotViewModel>();
        armorViewModel.TypeEquip = EquipSlotType.Armor;
        var armorCount = userHero.HeroEquips.Count(x => x.TypeEquip == EquipSlotType.Armor);
        armorViewModel.IsDisable = armorCount >= 2;
        listTypes.Add(armorViewModel);

        this.Publish(new OpenPopupCommand()
        {
            ContentType = typeof(PopupConfirmExpandEquipViewModel),
            OnCreatedViewModel = vm =>
            {
                var popupModel = vm as PopupConfirmExpandEquipViewModel;
                if (popupModel != null)
                {
                    popupModel.ParamPrice = viewModel.Price;
                    popupModel.ParamCallback = RunExpandEquip;
                    popupModel.ParamParent =viewModel;
                    popupModel.ParamTypes = listTypes;
                }
            }
        });




        this.JLog("Do some animation here");
    }

    /// <summary>
    /// Sends the expand request with the base hero id, the material hero id and the chosen slot
    /// type. On success a popup is shown, and its OK action refreshes the screen; the error
    /// callback does nothing.
    /// </summary>
    void RunExpandEquip(HeroExpandEquipViewModel viewModel, EquipSlotType type)
    {
        if(viewModel == null)
            return;

        var heroBase = viewModel.BaseHero.Hero;
        var heroMaterial  = viewModel.MaterialHero.Hero;
        var reqExpandEquip =  new HeroExpandEquipRequest()
        {
            heroId = heroBase.Id,
            materialId = heroMaterial.Id,
            slotType = type
        };
        reqExpandEquip.Request(() =>
            {

                Publish(new OpenRetryPopupCommand()
                    {
                        Content = Localize.Get("EQUIP_EXPAND_SUCCESS"),
                        ButtonName = Localize.Get("OK_BUTTON"),
                        Action = () =>
                        {
                            RefreshUIAfterComplete(viewModel);
                        }
                    });
            },
            (errorCode) =>
            {

            });
    }

    /// <summary>
    /// Called after a successful expand. It drops the consumed material from both box lists,
    /// rebinds the current rainbow stock, recalculates cost and then either keeps the base for
    /// another round or clears it.
    /// </summary>
    void RefreshUIAfterComplete(HeroExpandEquipViewModel viewModel)
    {
        // The material is removed by its Data object, the same instance the box lists hold, since
        // clones share Data.
        viewModel.HeroBox.HeroList.Remove(viewModel.MaterialHero.Data);
        viewModel.HeroBox.AllHeroList.Remove(viewModel.MaterialHero.Data);
        viewModel.HeroBox.ExecuteOnRefreshHero();
        viewModel.RainbowPrice.Material = Service<MaterialService>.Instance.Rainbow;
        CalculateCost(viewModel);
        // Setting None first keeps the following tab switch from being skipped by the same-tab
        // check.
        viewModel.CurrentTab = MenuTabType.None;
        // CanExpandEquip is read from the base hero after the request; when true the base is set
        // again, which clears the material and moves to the material tab.
        if(viewModel.BaseHero.Hero.CanExpandEquip)
        {
            viewModel.BaseHero.Hero = viewModel.BaseHero.Hero;
            viewModel.ExecuteOnSetBaseHero(viewModel.BaseHero);
            // OnSetBaseHero sets the base icon to Normal, so Selected is applied after that call.
            viewModel.BaseHero.IconStatus = HeroIconStatusType.Selected;
            viewModel.ExecuteOnMaterialTab();
        }
        else
        {
            viewModel.ExecuteOnSetBaseHero(null);
            viewModel.ExecuteOnBaseTab();
        }
    }

    /// <summary>
    /// Switches the box to base candidates: nothing happens if already on this tab, and without a
    /// box or sort filter only CurrentTab changes.
    /// </summary>
    public override void OnBaseTab(StrengthenCommonViewModel viewModel)
    {
        base.OnBaseTab(viewModel);
        var mainViewModel = viewModel as HeroExpandEquipViewModel;
        if(mainViewModel == null)
            return;
        if(mainViewModel.CurrentTab == MenuTabType.BaseTab)
            return;
        mainViewModel.CurrentTab = MenuTabType.BaseTab;

        if(viewModel.HeroBox == null || viewModel.HeroBox.SortFilter == null)
            return;

        var filter = viewModel.HeroBox.SortFilter;
        // The filter is reset first so material-tab conditions such as CustomChecker do not carry
        // over; only heroes that can expand equipment are shown, minus the current material hero.
        filter.OnResetCondition();
        filter.CanExpandEquip = true;
        if (mainViewModel.MaterialHero != null)
        {
            filter.ExceptHeroId = mainViewModel.MaterialHero.Hero.Id.ToString();
        }

        mainViewModel.HeroBox.ExecuteOnRefreshHero();
    }

    /// <summary>
    /// Switches the box to material candidates for the current base; nothing happens if already on
    /// this tab, and without a box or filter only CurrentTab changes.
    /// </summary>
    public override void OnMaterialTab(StrengthenCommonViewModel viewModel)
    {
        base.OnMaterialTab(viewModel);
        var mainViewModel = viewModel as HeroExpandEquipViewModel;
        if(mainViewModel == null)
            return;
        if(mainViewModel.CurrentTab == MenuTabType.MaterialTab)
            return;
        mainViewModel.CurrentTab = MenuTabType.MaterialTab;

        if(viewModel.HeroBox == null || viewModel.HeroBox.SortFilter == null)
            return;

        var filter = viewModel.HeroBox.SortFilter;
        filter.OnResetCondition();

        // With no base hero, ExpectMasterHeroId is set to "-1" and the box is refreshed without
        // the other material rules.
        if (mainViewModel.BaseHero == null || mainViewModel.BaseHero.Hero == null)
        {
            filter.ExpectMasterHeroId = "-1";
            mainViewModel.HeroBox.ExecuteOnRefreshHero();
            return;
        }

        filter.IsHideLeader = true;
        filter.IsHideLockHero = true;
        var masterBase = mainViewModel.BaseHero.Hero.MasterHero;
        // A candidate passes if any rule matches, checked in order: its specified usages name the
        // base master (All or ForExpand), it has the same master id, it has ForExpandAll usage, or
        // it has ForExpandSpecial or ForExpandNormal usage, matched to whether the base master is
        // special. Example: with a non-special base, a hero of another master that has
        // ForExpandNormal usage passes.
        filter.CustomChecker = (hero) =>
        {
            if (hero.MasterHero.SpecifiedUsages != null)
            {
                if (hero.MasterHero.ContainSpecifiedHero(masterBase.Id, CustomHeroPattern.All))
                {
                    return true;
                }
                if (hero.MasterHero.ContainSpecifiedHero(masterBase.Id, CustomHeroPattern.ForExpand))
                {
                    return true;
                }
            }

            if (hero.MasterId == masterBase.Id)
            {
                return true;
            }

            if (hero.MasterHero.ContainUsage(HeroUsageType.ForExpandAll))
            {
                return true;
            }

            if (masterBase.IsSpecial)
            {
                if (hero.MasterHero.ContainUsage(HeroUsageType.ForExpandSpecial))
                {
                    return true;
                }
            }
            else
            {
                if (hero.MasterHero.ContainUsage(HeroUsageType.ForExpandNormal))
                {
                    return true;
                }
            }

            return false;
        };
        if (mainViewModel.BaseHero != null)
        {
            // The base hero cannot be its own material, and its master id is passed as the
            // recommended one.
            filter.ExceptHeroId = mainViewModel.BaseHero.Hero.Id.ToString();
            filter.RecommendMasterId = mainViewModel.BaseHero.Hero.MasterId.ToString();
        }

        mainViewModel.HeroBox.ExecuteOnRefreshHero();
    }


    /// <summary>
    /// Replaces the material hero: the old one is reset to Normal on its Data, icon and
    /// Data.ViewModel, the new one is stored or the slot cleared, and then cost is recalculated.
    /// </summary>
    public override void OnAddMaterial(StrengthenCommonViewModel viewModel, HeroIconViewModel arg)
    {
        base.OnAddMaterial(viewModel, arg);
        var mainViewModel = viewModel as HeroExpandEquipViewModel;
        if(mainViewModel == null)
            return;

        if(mainViewModel.MaterialHero != null)
        {
            mainViewModel.MaterialHero.Data.IconStatus = HeroIconStatusType.Normal;
            mainViewModel.MaterialHero.IconStatus = HeroIconStatusType.Normal;
            if(mainViewModel.MaterialHero.Data.ViewModel != null)
            {
                mainViewModel.MaterialHero.Data.ViewModel.IconStatus = mainViewModel.MaterialHero.Data.IconStatus;
            }
        }

        if(arg !=null)
        {
            mainViewModel.MaterialHero = arg;
            // Clicking the material slot icon raises OnResetMaterialHero, which deselects it.
            mainViewModel.MaterialHero.OnClickHeroIcon.Subscribe(command =>
                {
                    mainViewModel.ExecuteOnResetMaterialHero(command.Sender as HeroIconViewModel);
                });
            // Only the slot clone is shown as Normal; the shared Data keeps the Selected status
            // set by OnSetMaterialHero, so the box icon stays marked.
            mainViewModel.MaterialHero.IconStatus = HeroIconStatusType.Normal;
        }
        else
        {
            mainViewModel.MaterialHero = null;
        }
        CalculateCost(mainViewModel);
    }

    /// <summary>
    /// Setting a base gives a success rate of 100 and moves to the material tab; clearing it sets 0
    /// and returns to the base tab. In both cases the material is cleared at the end, so changing
    /// the base always drops the material.
    /// </summary>
    public override void OnSetBaseHero(StrengthenCommonViewModel viewModel, HeroIconViewModel arg)
    {
        base.OnSetBaseHero(viewModel, arg);
        var mainViewModel = viewModel as HeroExpandEquipViewModel;
        if(mainViewModel == null)
            return;
        if(arg !=null)
        {
            mainViewModel.BaseHero = arg;
            // Clicking the base slot icon raises OnResetBaseHero, which deselects it.
            mainViewModel.BaseHero.OnClickHeroIcon.Subscribe(command =>
                {
                    mainViewModel.ExecuteOnResetBaseHero(command.Sender as HeroIconViewModel);
                });
            mainViewModel.BaseHero.IconStatus = HeroIconStatusType.Normal;
            mainViewModel.SuccessRate = 100;
            mainViewModel.ExecuteOnMaterialTab();
        }
        else
        {
            mainViewModel.ExecuteOnBaseTab();
            mainViewModel.SuccessRate = 0;
            mainViewModel.BaseHero = null;
            if(mainViewModel.CurrentTab == MenuTabType.MaterialTab)
            {
                mainViewModel.ExecuteOnBaseTab();
            }
        }
        mainViewModel.ExecuteOnAddMaterial(null);
    }

    /// <summary>
    /// Copies the description text to the hero box when one is attached.
    /// </summary>
    public override void OnChangBoxDescription(StrengthenCommonViewModel viewModel, string arg)
    {
        base.OnChangBoxDescription(viewModel, arg);
        var mainViewModel = viewModel as HeroExpandEquipViewModel;
        if(mainViewModel == null)
            return;
        if(mainViewModel.HeroBox != null)
        {
            mainViewModel.HeroBox.BoxDescription = arg;
        }
    }

    /// <summary>
    /// Matches by hero Id and re-runs OnSelectBaseHero with the stored base clone. That clone's
    /// IconStatus was set to Normal in OnSetBaseHero, so the call takes the non-selected branch,
    /// finds BaseHero equal to the icon and clears the base.
    /// </summary>
    public override void OnResetBaseHero(StrengthenCommonViewModel viewModel, HeroIconViewModel arg)
    {
        base.OnResetBaseHero(viewModel, arg);
        var mainViewModel = viewModel as HeroExpandEquipViewModel;
        if(mainViewModel == null)
            return;

        if(arg.Hero == null || mainViewModel.BaseHero == null)
            return;

        if(arg.Hero.Id == mainViewModel.BaseHero.Hero.Id)
        {
            OnSelectBaseHero(mainViewModel, mainViewModel.BaseHero);
        }
    }

    /// <summary>
    /// Matches by hero Id and re-runs OnSelectMaterialHero with the stored clone. Since it shows
    /// Normal, the call reaches OnSetMaterialHero, where the same-Data check clears the material,
    /// after the deck confirmation if the hero is in a deck.
    /// </summary>
    public override void OnResetMaterialHero(StrengthenCommonViewModel viewModel, HeroIconViewModel arg)
    {
        base.OnResetMaterialHero(viewModel, arg);
        var mainViewModel = viewModel as HeroExpandEquipViewModel;
        if(mainViewModel == null)
            return;

        if(arg.Hero.Id == mainViewModel.MaterialHero.Hero.Id)
        {
            OnSelectMaterialHero(mainViewModel, mainViewModel.MaterialHero);
        }
    }

    /// <summary>
    /// Computes Price and RainbowPrice for the current pair. With no base or material, Price is 0
    /// and the rainbow need is 0 while NumHave shows the current stock.
    /// </summary>
    void CalculateCost(HeroExpandEquipViewModel viewModel)
    {
        var materialIcon = viewModel.MaterialHero;
        var baseIcon = viewModel.BaseHero;

        if(baseIcon ==null || materialIcon == null || materialIcon.Hero ==null)
        {
            viewModel.Price = 0;
            if(viewModel.RainbowPrice !=null)
            {
                var userMaterial = Service<MaterialService>.Instance.Rainbow;
                viewModel.RainbowPrice.NumHave = userMaterial == null ? 0 : userMaterial.Quantity;
                viewModel.RainbowPrice.NumRequest = 0;
                viewModel.RainbowPrice.Material = userMaterial;
                // The existing RainbowPrice is assigned back after its fields change, so its
                // property is set again.
                viewModel.RainbowPrice= viewModel.RainbowPrice;
            }

            return;
        }

        RarityType materialRarity = materialIcon.Hero.Rarity;
        // The material's rarity picks the config only when both heroes share a master; otherwise
        // the base's rarity is used. Example: an SR base and an R material of different masters
        // use the SR config.
        if(!baseIcon.Hero.MasterId.Equals(materialIcon.Hero.MasterId))
        {
            materialRarity = baseIcon.Hero.Rarity;
        }

        var expandConfigs = Service<MasterHeroStrengthenService>.Instance.MasterHeroStrengthen.ExpandConfigs;
        var config = expandConfigs.FirstOrDefault(x => x.Rarity == materialRarity);
        // For a special base master, the config is scaled by SpecialFactor through MultiFactor.
        if (baseIcon.Hero.MasterHero.IsSpecial)
        {
            config = config.MultiFactor(Service<MasterHeroStrengthenService>.Instance.MasterHeroStrengthen.SpecialFactor);
        }

        if (config != null)
        {
            viewModel.Price = config.Gold;

            var reqMaterial = viewModel.RainbowPrice;
            if (reqMaterial == null)
            {
                // A MaterialViewModel is created on first use; when the user has no rainbow
                // material, its counts keep their earlier values.
                reqMaterial = this.CreateViewModel<MaterialViewModel>();
            }

            var userMaterial = Service<MaterialService>.Instance.Rainbow;
            if (userMaterial != null)
            {
                reqMaterial.MasterMaterial = userMaterial.Master;
                reqMaterial.NumHave = userMaterial.Quantity;
                reqMaterial.NumRequest = config.Rainbow;
                reqMaterial.Material = userMaterial;
            }
            viewModel.RainbowPrice = reqMaterial;
        }
    }
	#endregion
}
