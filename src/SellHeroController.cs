/*
 * Runs the hero-selling screen. It prepares the hero box, tracks the picked heroes with a count
 * plus running gold and topaz totals, and takes a sale through a chain of confirmations.
 * OnSellHero opens a confirm popup. OnConfirmSellHero adds a warning popup for rarity Six or
 * in-deck heroes, and OnConfirmWarningSellHero adds another for equipped heroes.
 * OnProgressSellHero then sells through the tutorial service or a HeroSellRequest. Each popup
 * passes the screen view model along in its AcceptParam array, and two tabs swap a custom checker
 * on the box's shared sort filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using UnityEngine.UI;
using UniRx;
using com.lanbeto.aya2.flatbuffers;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Attributes;
using DG.Tweening;

public class SellHeroController : SellHeroControllerBase
{
    public override void InitializeSellHero(SellHeroViewModel viewModel)
    {
        base.InitializeSellHero(viewModel);
    }

    /// <summary>
    /// Zeroes the totals and the count, then sets the box's sort type to selling. During the sell
    /// tutorial the box shows five fixed heroes built from the tutorial setting instead of the
    /// player's own; otherwise it shows its list count. The pending sale list is emptied last in
    /// both cases.
    /// </summary>
    public override void OnInitBoxModel(HeroBoxContainerViewModel viewModel)
    {
        base.OnInitBoxModel(viewModel);
        // The container must be a SellHeroViewModel; any other type gives null here.
        SellHeroViewModel boxViewModel = viewModel as SellHeroViewModel;
        boxViewModel.TotalGold = 0;
        boxViewModel.TotalTopaz = 0;
        boxViewModel.NumSelected = 0;
        if (boxViewModel.HeroBox != null)
        {
            boxViewModel.HeroBox.BoxSortType = HeroBoxSortType.Sell;
            if (Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.SellHero))
            {
                // The local list and the box's CustomHeroList are the same object, so the five
                // adds below fill the box's list directly.
                List<UserHero> list = boxViewModel.HeroBox.CustomHeroList = new List<UserHero>();
                boxViewModel.HeroBox.SortFilter.ResetSortFilter();
                var setting = Service<TutorialService>.Instance.GetSetting();
                list.Add(Service<TutorialService>.Instance.CreateUserHero(setting.SellHero1));
                list.Add(Service<TutorialService>.Instance.CreateUserHero(setting.SellHero2));
                list.Add(Service<TutorialService>.Instance.CreateUserHero(setting.SellHero3));
                list.Add(Service<TutorialService>.Instance.CreateUserHero(setting.SellHero4));
                list.Add(Service<TutorialService>.Instance.CreateUserHero(setting.SellHero5));
                // OnInit runs ResetSortFilter again and then clears every condition. The tutorial
                // heroes therefore load with default sorting and no filter flags.
                boxViewModel.HeroBox.SortFilter.OnInit();
                boxViewModel.HeroBox.ExecuteOnLoadHeroFromList();
            }
            else
            {
                boxViewModel.HeroBox.IsShowNumberOfList = true;
            }
        }
        boxViewModel.SellHeroList.Clear();
    }

    public override void OnSellHero(SellHeroViewModel viewModel)
    {
        base.OnSellHero(viewModel);
        // With nothing picked, no confirmation opens; instead a retry popup asks the player to
        // choose a hero.
        if (viewModel.SellHeroList.Count > 0)
        {
            // Stops without any popup when HeroBoxController.CanPerformListHero rejects the picked
            // heroes.
            if (!HeroBoxController.CanPerformListHero(viewModel.SellHeroList.ToList()))
            {
                return;
            }
            uFrameKernel.Instance.Publish(new OpenPopupCommand()
            {
                ContentType = typeof(PopupConfirmSellHeroViewModel),
                OnCreatedViewModel = (vm) =>
                {
                    var confirmViewModel = vm as PopupConfirmSellHeroViewModel;

                    if (confirmViewModel != null)
                    {
                        confirmViewModel.TitleMessage = Localize.Get("TEXT_TITLE_CONFIRM_SELL_HERO");
                        confirmViewModel.ContentMessage = string.Empty;
                        confirmViewModel.CancelLabel = Localize.Get("TEXT_CANCEL");
                        confirmViewModel.AcceptLabel = Localize.Get("TEXT_OK");
                        confirmViewModel.SellHeroList.Clear();
                        // The popup gets clones with Interactable off, and null entries are
                        // skipped. Its icons can't be clicked, and the screen's own list is left
                        // as it is.
                        foreach (var icon in viewModel.SellHeroList)
                        {
                            if (icon != null)
                            {
                                var temp = icon.Clone();
                                temp.Interactable = false;
                                confirmViewModel.SellHeroList.Add(temp);
                            }
                        }
                        confirmViewModel.Topaz = viewModel.TotalTopaz;
                        confirmViewModel.Price = viewModel.TotalGold;
                        // Accept callbacks receive only an object array. The screen view model is
                        // packed here and read back with obj.First() at each later step.
                        confirmViewModel.AcceptParam = new object[] { viewModel };
                        confirmViewModel.AcceptCallback = OnConfirmSellHero;
                    }
                },
            });
        }
        else
        {
            uFrameKernel.Instance.Publish(new OpenRetryPopupCommand()
            {
                Content = Localize.Get("SELECT_BASE_HERO"),
            });
        }
    }

    private void OnConfirmSellHero(object[] obj)
    {
        var viewModel = obj.First() as SellHeroViewModel;
        var sellHeroList = viewModel.SellHeroList;
        // Set when any picked hero is rarity Six or sits in a user deck, and the loop stops at the
        // first such hero. For picks [rarity 3 not in deck, rarity Six], it stops at the second
        // and the warning popup opens.
        bool showRarity6Wanning = false;
        foreach (var icon in sellHeroList)
        {
            if (icon.Rarity == RarityType.Six)
            {
                showRarity6Wanning = true;
                break;
            }

            if (Service<UserDeckService>.Instance.IsUserHeroInDeck(icon.Hero.Id))
            {
                showRarity6Wanning = true;
                break;
            }
        }

        if (showRarity6Wanning)
        {
            uFrameKernel.Instance.Publish(new OpenPopupCommand()
            {
                ContentType = typeof(PopupWarningSellHeroViewModel),
                OnCreatedViewModel = (vm) =>
                {
                    var confirmViewModel = vm as PopupWarningSellHeroViewModel;

                    if (confirmViewModel != null)
                    {
                        confirmViewModel.TitleMessage = Localize.Get("TEXT_TITLE_CONFIRM_SELL_HERO");
                        confirmViewModel.ContentMessage = Localize.Get("TEXT_WARNING_SELL_HERO");
                        confirmViewModel.CancelLabel = Localize.Get("TEXT_CANCEL");
                        confirmViewModel.AcceptLabel = Localize.Get("TEXT_OK");
                        confirmViewModel.Topaz = viewModel.TotalTopaz;
                        confirmViewModel.Price = viewModel.TotalGold;
                        confirmViewModel.AcceptParam = new object[] { viewModel };
                        confirmViewModel.AcceptCallback = OnConfirmWarningSellHero;
                    }
                },
            });
        }
        else
        {
            // With no such hero, the warning step is skipped by calling the next step directly
            // with the same one-item array.
            OnConfirmWarningSellHero(new object[] { viewModel });
        }
    }

    private void OnProgressSellHero(object[] obj)
    {
        var viewModel = obj.First() as SellHeroViewModel;
        // Taken before onSuccess runs, because onSuccess re-initialises the screen and that
        // empties SellHeroList.
        var sellHeroes = viewModel.SellHeroList.Select(icon => icon.Hero).ToList();
        Action onSuccess = () =>
        {
            AudioManager.Instance.PlaySoundEffectByKey("Sell_se");

            // Removal must come before ExecuteOnInitBoxModel, which clears SellHeroList. Each
            // icon's Data is removed from both the shown list and the full list.
            foreach (var icon in viewModel.SellHeroList)
            {
                viewModel.HeroBox.HeroList.Remove(icon.Data);
                viewModel.HeroBox.AllHeroList.Remove(icon.Data);
            }
            viewModel.ExecuteOnInitBoxModel();
            viewModel.HeroBox.ExecuteOnRefreshHero();
        };

        // In the sell tutorial no request is sent. Finishing the tutorial step runs the same
        // success path and then raises the sell-success trigger.
        if (Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.SellHero))
        {
            Service<TutorialService>.Instance.SetFinish(TutorialDefine.SellHero, () =>
            {
                onSuccess();
                TutorialTriggers.Set(TutorialTrigger.SellHeroSuccess);
            });
        }
        else
        {
            // Otherwise the request carries the ids of every picked hero, and onSuccess is handed
            // to it.
            var request = new HeroSellRequest
            {
                HeroIds = sellHeroes.Select(x => x.Id).ToList()
            };
            request.Request(onSuccess);
        }
    }

    private void OnConfirmWarningSellHero(object[] obj)
    {
        var viewModel = obj.First() as SellHeroViewModel;
        var heroesHasEquip = new ModelCollection<HeroIconViewModel>();
        var sellHeroList = viewModel.SellHeroList;
        bool haveEquip = false;
        foreach (var icon in sellHeroList)
        {
            // A hero counts as equipped when any HeroEquips entry has a UserEquipId other than 0.
            // Equips [0, 0, 57] give one match, so that hero joins the popup list as a
            // non-clickable clone.
            if (icon.Hero.HeroEquips.Where(e => !e.UserEquipId.Equals(0L)).ToList().Count > 0)
            {
                var tempCom = icon.Clone();
                tempCom.Interactable = false;
                heroesHasEquip.Add(tempCom);
                haveEquip = true;
            }
        }

        if (haveEquip)
        {
            // This popup fills its view model in BeforeShow, where the two earlier popups use
            // OnCreatedViewModel. Accepting it goes straight to the sale.
            uFrameKernel.Instance.Publish(new OpenPopupCommand()
            {
                ContentType = typeof(PopupConfirmHeroHasEquipViewModel),
                BeforeShow = (vm) =>
                {
                    var confirmViewModel = vm as PopupConfirmHeroHasEquipViewModel;
                    if (confirmViewModel != null)
                    {
                        confirmViewModel.TitleMessage = Localize.Get("PopupConfirm_Title_Hero_Has_Equip");
                        confirmViewModel.ContentMessage = Localize.Get("PopupConfirm_Msg_Hero_Has_Equip");
                        confirmViewModel.AcceptLabel = Localize.Get("TEXT_OK");
                        confirmViewModel.CancelLabel = Localize.Get("TEXT_CANCEL");
                        confirmViewModel.HeroIcons.Clear();
                        confirmViewModel.HeroIcons.AddRange(heroesHasEquip);
                        confirmViewModel.AcceptParam = new object[] { viewModel };
                        confirmViewModel.AcceptCallback = OnProgressSellHero;
                    }
                },
            });
        }
        else
        {
            // With no equipped hero there is no popup, and the sale starts at once.
            OnProgressSellHero(new object[] { viewModel });
        }
    }

    /// <summary>
    /// Toggles a hero's place in the sale. A checked icon is removed, the count drops by one, and
    /// the box re-enables its normal heroes. An unchecked icon is checked and added as a clone only
    /// while the count is below GameDefine.MAX_HERO_SELECTED; at the limit the click does nothing.
    /// </summary>
    public override void OnClickHeroInBox(HeroBoxContainerViewModel viewModel, HeroIconViewModel heroIcon)
    {
        SellHeroViewModel containerViewModel = viewModel as SellHeroViewModel;
        if (heroIcon.IconStatus == HeroIconStatusType.Checked)
        {
            containerViewModel.ExecuteOnRemoveSellHero(heroIcon);
            containerViewModel.NumSelected--;
            containerViewModel.HeroBox.ExecuteOnEnableNormalHero();
        }
        else
        {
            if (containerViewModel.NumSelected < GameDefine.MAX_HERO_SELECTED)
            {
                heroIcon.IconStatus = HeroIconStatusType.Checked;
                HeroIconViewModel iconInstance = heroIcon.Clone();
                // The clone shares Data with the box icon. That is how OnRemoveSellHero finds the
                // matching entry, whichever of the two icons was clicked.
                iconInstance.Data = heroIcon.Data;
                containerViewModel.ExecuteOnAddSellHero(iconInstance);
                containerViewModel.NumSelected++;
            }
        }
    }

    public override void LoadComponentsComplete(HeroBoxContainerViewModel viewModel)
    {
        base.LoadComponentsComplete(viewModel);
        SellHeroViewModel boxViewModel = viewModel as SellHeroViewModel;
    }

    /// <summary>
    /// After the heroes load, the filter is reset to hide the leader and locked heroes and the box
    /// is refreshed. Every listed icon then gets the gold label, and the waiting popup closes.
    /// </summary>
    public override void OnLoadHeroComplete(HeroBoxContainerViewModel viewModel)
    {
        base.OnLoadHeroComplete(viewModel);
        SellHeroViewModel containerViewModel = viewModel as SellHeroViewModel;
        var filter = containerViewModel.HeroBox.SortFilter;
        filter.OnResetCondition();
        filter.IsHideLeader = true;
        filter.IsHideLockHero = true;
        viewModel.HeroBox.ExecuteOnRefreshHero();
        OnFilterExpStatus(containerViewModel);
        uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
        // Setting CurrentTab to None first stops ChangeHeroMaterialTab from returning early on
        // MaterialTab, so the material tab's filter is always applied here.
        containerViewModel.CurrentTab = MenuTabType.None;
        containerViewModel.Execute(new ChangeHeroMaterialTabCommand());
    }

    /// <summary>
    /// Writes the gold label status into each listed icon's data. When that icon has a live view
    /// model, it is told to change its label too.
    /// </summary>
    private void OnFilterExpStatus(SellHeroViewModel viewModel)
    {
        for (int i = 0, iMax = viewModel.HeroBox.HeroList.Count; i < iMax; i++)
        {
            var iconData = viewModel.HeroBox.HeroList[i];
            iconData.LabelStatus = HeroIconLabelStatus.Gold;
            if (iconData.ViewModel != null)
            {
                iconData.ViewModel.ExecuteOnChangeLabel(HeroIconLabelStatus.Gold);
            }
        }
    }

    public override void OnAddSellHero(SellHeroViewModel viewModel, HeroIconViewModel arg)
    {
        base.OnAddSellHero(viewModel, arg);
        if (arg != null)
        {
            // The subscription routes a click on the icon in the sale list through
            // OnClickHeroInBox, so the hero can be toggled from there as well.
            arg.OnClickHeroIcon.Subscribe(x =>
            {
                OnClickHeroInBox(viewModel, (HeroIconViewModel)x.Sender);
            });
            arg.IconStatus = arg.IconStatus;
            viewModel.SellHeroList.Add(arg);
            // Totals grow by the icon's own values: picking heroes worth 100 and 250 gold gives
            // TotalGold 350.
            viewModel.TotalGold += arg.Gold;
            viewModel.TotalTopaz += arg.Topaz;
        }
    }

    /// <summary>
    /// Finds the sale entry by reference equality on Data and sets that data and its live box icon
    /// back to Normal. It then subtracts the given icon's gold and topaz and drops the entry. An
    /// icon with no matching entry changes nothing here.
    /// </summary>
    public override void OnRemoveSellHero(SellHeroViewModel viewModel, HeroIconViewModel arg)
    {
        base.OnRemoveSellHero(viewModel, arg);
        if (arg != null)
        {
            var item = viewModel.SellHeroList.FirstOrDefault(x => x.Data == arg.Data);
            if (item != null)
            {
                if (item.Data != null)
                {
                    item.Data.IconStatus = HeroIconStatusType.Normal;
                    if (item.Data.ViewModel != null)
                    {
                        item.Data.ViewModel.IconStatus = HeroIconStatusType.Normal;
                    }
                }
                viewModel.TotalGold -= arg.Gold;
                viewModel.TotalTopaz -= arg.Topaz;
                viewModel.SellHeroList.Remove(item);
            }
        }
    }

    /// <summary>
    /// Clears the whole sale: counters go to zero, and each picked icon, its data and any live box
    /// icon are set to Normal before the list is emptied. Every entry must have non-null Data.
    /// </summary>
    public override void OnReserSellList(SellHeroViewModel viewModel)
    {
        base.OnReserSellList(viewModel);
        viewModel.NumSelected = 0;
        viewModel.TotalGold = 0;
        viewModel.TotalTopaz = 0;
        for (int i = 0, imax = viewModel.SellHeroList.Count; i < imax; i++)
        {
            var icon = viewModel.SellHeroList[i];
            icon.IconStatus = HeroIconStatusType.Normal;
            icon.Data.IconStatus = icon.IconStatus;
            if (icon.Data.ViewModel != null)
            {
                icon.Data.ViewModel.IconStatus = icon.IconStatus;
            }
        }
        viewModel.SellHeroList.Clear();
    }

    /// <summary>
    /// Sets the hero expand slot type on every call but re-filters only when the tab actually
    /// changes, so repeated base-tab commands don't refresh the box.
    /// </summary>
    public override void ChangeHeroTab(SellHeroViewModel viewModel, ChangeHeroTabCommand arg)
    {                                          
        base.ChangeHeroTab(viewModel, arg);

        if(viewModel.HeroBox != null)
        {
            viewModel.HeroBox.CurrentExpandSlotType = ExpandSlotType.Hero;
        }
        if (viewModel.CurrentTab == MenuTabType.BaseTab)
        {
            return;
        }

        viewModel.CurrentTab = MenuTabType.BaseTab;

        if (viewModel.HeroBox == null || viewModel.HeroBox.SortFilter == null)
        {
            return;
        }
        var filter = viewModel.HeroBox.SortFilter;
        filter.OnResetCondition();
        filter.IsHideLeader = true;
        filter.IsHideLockHero = true;
        // OnResetCondition has just set CustomChecker to null, so += leaves only this lambda. It
        // returns true for heroes whose master data has usages naming neither ForExp nor ForSell,
        // and false when Usages is null.
        filter.CustomChecker += hero =>
        {
            if (hero.MasterHero.Usages != null)
            {
                if (!hero.MasterHero.ContainUsage(HeroUsageType.ForExp) &&
                    !hero.MasterHero.ContainUsage(HeroUsageType.ForSell))
                {
                    return true;
                }
            }
            return false;
        };

        viewModel.HeroBox.ExecuteOnRefreshHero();
    }

    /// <summary>
    /// Mirrors ChangeHeroTab for the material tab, using the hero material expand slot type.
    /// </summary>
    public override void ChangeHeroMaterialTab(SellHeroViewModel viewModel, ChangeHeroMaterialTabCommand arg)
    {
        base.ChangeHeroMaterialTab(viewModel, arg);

        if (viewModel.HeroBox != null)
        {
            viewModel.HeroBox.CurrentExpandSlotType = ExpandSlotType.HeroMaterial;
        }

        if (viewModel.CurrentTab == MenuTabType.MaterialTab)
        {
            return;
        }

        viewModel.CurrentTab = MenuTabType.MaterialTab;

        if (viewModel.HeroBox == null || viewModel.HeroBox.SortFilter == null)
        {
            return;
        }
        var filter = viewModel.HeroBox.SortFilter;
        filter.OnResetCondition();
        filter.IsHideLeader = true;
        filter.IsHideLockHero = true;
        // Returns true exactly when Usages is non-null and includes ForExp or ForSell. For such
        // heroes this is the opposite of the base tab's checker; a hero with null Usages gets
        // false on both tabs.
        filter.CustomChecker += hero =>
        {
            if (hero.MasterHero.Usages != null)
            {
                if (hero.MasterHero.ContainUsage(HeroUsageType.ForExp) ||
                    hero.MasterHero.ContainUsage(HeroUsageType.ForSell))
                {
                    return true;
                }
            }
            return false;
        };

        viewModel.HeroBox.ExecuteOnRefreshHero();
    }
}
