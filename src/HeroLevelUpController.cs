/*
 * Runs the hero level-up screen, where the player picks a base hero from a shared hero box, adds
 * material heroes, watches a running preview of experience, gold cost and resulting level, and
 * then confirms. InitModel reuses or creates the hero box and wires its load, click and refresh
 * events back to this controller. Box clicks are routed by the current tab to the base or material
 * handlers, and OnAddMaterial and OnRemoveMaterial keep LevelUpBlResult as a running total.
 * OnLevelUp runs the level-up logic and chains confirm popups into OnConfirmCallback, which saves,
 * stores the result and opens the result screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;
using uFrame.Kernel;
using UnityEngine.EventSystems;
using JsonFx.Json;
using DG.Tweening;


public class HeroLevelUpController : HeroLevelUpControllerBase
{
    public override void InitializeHeroLevelUp(HeroLevelUpViewModel viewModel)
    {
        base.InitializeHeroLevelUp(viewModel);
    }

    public override void InitModel(StrengthenCommonViewModel viewModel)
    {
        // Init common heroBox
        var viewModelMain = viewModel as HeroLevelUpViewModel;
        // Reuses the hero box view model cached by LayerManagerViewModel, and creates a new one
        // only when neither the cache nor this view model already holds a box.
        var heroBoxVM = LayerManagerViewModel.GetCommonViewModel(PreloadScreenEnum.HeroBoxViewModel) as HeroBoxViewModel;
        if (heroBoxVM == null && viewModel.HeroBox == null)
        {
            heroBoxVM = this.CreateViewModel<HeroBoxViewModel>();
        }
        // Bindings and callbacks are attached only when IsDifferenceParent(viewModel) is true, so
        // entering again with the same parent does not register the handlers a second time.
        if (heroBoxVM != null && heroBoxVM.IsDifferenceParent(viewModel))
        {
            heroBoxVM.ExecuteAttachBinding(viewModel);
            heroBoxVM.BindingLoadHeroComplete(viewModelMain, (model) => OnLoadHeroComplete(model as HeroLevelUpViewModel));
            heroBoxVM.BindingClickHeroInBox(viewModelMain, (model, icon) => OnClickHeroInBox(model as HeroLevelUpViewModel, icon));
            heroBoxVM.BindingRefreshHero(viewModel, (model) => OnRefreshHeroComplete(model as HeroLevelUpViewModel));

            // After the box reloads its data, the base hero icon is re-initialised so it reflects
            // the refreshed hero data.
            heroBoxVM.CallbackRefreshData = () =>
            {
                // reset heroIcon 
                if (viewModel.BaseHero != null)
                {
                    viewModel.BaseHero.ExecuteOnInitHeroIcon();
                }
            };
            heroBoxVM.BoxSortType = HeroBoxSortType.LevelUp;
        }
        base.InitModel(viewModel);

        // A pending ResultAfterLevelUp makes OnLoadHeroComplete show the result instead of the
        // base tab, so dropping it here sends the next box load to the base tab.
        if (viewModelMain.IsClearLastResult)
        {
            viewModelMain.IsClearLastResult = false;
            viewModelMain.ResultAfterLevelUp = null;
        }

        // In the strengthen tutorial the box shows a custom list of exactly four heroes built from
        // the tutorial settings, added in the order base, material 2, material 3, material 1, with
        // 1 to 4 as the second argument.
        if (Service<TutorialService>.Instance.IsTutorialStrengthen())
        {
            viewModelMain.HeroBox.CustomHeroList = new List<UserHero>();
            viewModelMain.HeroBox.SortFilter.ResetSortFilter();
            var heroinbox = viewModelMain.HeroBox.CustomHeroList;
            MasterSettingTutorial settingMaster = Service<TutorialService>.Instance.GetSetting();
            heroinbox.Add(Service<TutorialService>.Instance.CreateUserHero(settingMaster.StrengthenHeroBase, 1));
            heroinbox.Add(Service<TutorialService>.Instance.CreateUserHero(settingMaster.StrengthenHeroMaterial2, 2));
            heroinbox.Add(Service<TutorialService>.Instance.CreateUserHero(settingMaster.StrengthenHeroMaterial3, 3));
            heroinbox.Add(Service<TutorialService>.Instance.CreateUserHero(settingMaster.StrengthenHeroMaterial1, 4));
            viewModelMain.HeroBox.ExecuteOnLoadHeroFromList();
        }

        // Passing null goes through OnSetBaseHero, which empties the material list, zeroes the
        // price and only switches tabs if the material tab is current.
        viewModelMain.ExecuteOnSetBaseHero(null);

        // OnBaseTab and OnMaterialTab return early when their tab is already current, so setting
        // None lets the next tab command apply its filters.
        viewModelMain.CurrentTab = MenuTabType.None;
    }

    /// <summary>
    /// Runs after each hero box refresh, so exp labels and multipliers are reapplied to the newly
    /// listed icons.
    /// </summary>
    private void OnRefreshHeroComplete(HeroLevelUpViewModel viewModel)
    {
        OnFilterExpStatus(viewModel);
    }

    private void LoadComponentsComplete()
    {
    }

    // Handle click hero in herobox --> check tab before process anything
    private void OnClickHeroInBox(HeroLevelUpViewModel viewModel, HeroIconViewModel heroIcon)
    {
        // An icon already used as material goes to the material handler whatever the tab, so
        // clicking it again removes it. While CurrentTab is None, any other click does nothing.
        if (viewModel.MaterialList.Contains(heroIcon))
        {
            OnSelectMaterialHero(viewModel, heroIcon);
            return;
        }
        if (viewModel.CurrentTab == MenuTabType.BaseTab)
        {
            OnSelectBaseHero(viewModel, heroIcon);
        }
        else if (viewModel.CurrentTab == MenuTabType.MaterialTab)
        {
            OnSelectMaterialHero(viewModel, heroIcon);
        }
    }

    /// <summary>
    /// Toggles the base hero. Clicking a selected icon clears it. Otherwise the old base is reset
    /// on its shared data and its bound icon. If that old base is the same object as the clicked
    /// icon, the base is just cleared; if not, the clicked icon becomes the new base. Clearing also
    /// empties the materials through OnSetBaseHero(null).
    /// </summary>
    private void OnSelectBaseHero(HeroLevelUpViewModel viewModel, HeroIconViewModel heroIcon)
    {
        HeroLevelUpViewModel mainViewModel = viewModel;
        if (heroIcon.IconStatus == HeroIconStatusType.Selected)
        {
            // Last status is hero was selected
            heroIcon.IconStatus = HeroIconStatusType.Normal;
            heroIcon.Data.IconStatus = heroIcon.IconStatus;
            viewModel.ExecuteOnSetBaseHero(null);
        }
        else
        {
            if (viewModel.BaseHero != null)
            {
                // Remove old selected BaseHero
                viewModel.BaseHero.Data.IconStatus = HeroIconStatusType.Normal;
                if (viewModel.BaseHero.Data.ViewModel != null)
                {
                    viewModel.BaseHero.Data.ViewModel.IconStatus = HeroIconStatusType.Normal;
                }
                if (viewModel.BaseHero == heroIcon)
                {
                    viewModel.ExecuteOnSetBaseHero(null);
                    return;
                }
                else
                {
                    viewModel.ExecuteOnSetBaseHero(null);
                }
            }
            heroIcon.IconStatus = HeroIconStatusType.Selected;
            heroIcon.Data.IconStatus = heroIcon.IconStatus;
            // The stored base is a deep clone that shares the original Data, so status written
            // through the base hero also shows on the box entry.
            var heroIconSelectedClone = heroIcon.Clone<HeroIconViewModel>(true);
            heroIconSelectedClone.Data = heroIcon.Data;
            viewModel.ExecuteOnSetBaseHero(heroIconSelectedClone);
        }
        // Starts a fresh preview accumulator for the new base. The early return above skips this
        // line.
        viewModel.LevelUpBlResult = new LevelUpBLResult();
    }

    /// <summary>
    /// Materials are matched by their shared Data rather than by icon instance, because the list
    /// holds clones. Adding needs a base hero, a hero that can still be strengthened, and room in
    /// the list. A hero that is in a deck or has higher rarity than the base needs confirmation
    /// first.
    /// </summary>
    private void OnSelectMaterialHero(HeroLevelUpViewModel viewModel, HeroIconViewModel heroIcon)
    {
        if (viewModel.BaseHero != null)
        {
            var selected = viewModel.MaterialList.FirstOrDefault((x) => x.Data == heroIcon.Data);
            if (heroIcon.IconStatus == HeroIconStatusType.Selected || selected != null)
            {
                viewModel.ExecuteOnRemoveMaterial(heroIcon);
            }
            else
            {
                // Uses the projected hero once any material has been added. For example, if the
                // preview already reaches max level, CanStrengthen is false on the projection and
                // further materials get the HERO_LEVEL_IS_MAX popup.
                var usedHero = viewModel.LevelUpBlResult.NewUserHero != null ? viewModel.LevelUpBlResult.NewUserHero : viewModel.BaseHero.Hero;
                if (usedHero.CanStrengthen)
                {
                    // When the list already holds GameDefine.MAX_NUMBER_STRENGTHEN materials, the
                    // click is ignored with no popup.
                    if (viewModel.MaterialList.Count < GameDefine.MAX_NUMBER_STRENGTHEN)
                    {
                        // This is the first of two confirm steps. Choosing Yes moves on to the
                        // rarity check, and No drops the selection.
                        if (Service<UserDeckService>.Instance.IsUserHeroInDeck(heroIcon.Hero.Id))
                        {
                            uFrameKernelExtensions.Publish(uFrameKernel.Instance, new OpenConfirmPopupCommand()
                            {
                                Content = Localize.Get("HERO_IN_TEAM_WARNING"),
                                CallbackYes = () => { CheckRarityHigherThanBase(viewModel, heroIcon); },
                                CallbackNo = () => { }
                            });
                        }
                        else
                        {
                            CheckRarityHigherThanBase(viewModel, heroIcon);
                        }
                    }
                }
                else
                {
                    uFrameKernelExtensions.Publish(uFrameKernel.Instance, new OpenRetryPopupCommand()
                    {
                        Content = Localize.Get("HERO_LEVEL_IS_MAX")
                    });
                }
            }
        }
        else
        {
            // PopUp
            uFrameKernelExtensions.Publish(uFrameKernel.Instance,
                new OpenRetryPopupCommand()
                {
                    Content = Localize.Get("SELECT_BASE_HERO")
                });
        }
    }

    private void CheckRarityHigherThanBase(HeroLevelUpViewModel viewModel, HeroIconViewModel heroIcon)
    {
        // Compares the rarity enums by their integer values. A material whose value is higher than
        // the base's value asks for confirmation, while an equal or lower value is added directly.
        if ((int) viewModel.BaseHero.Hero.Rarity < (int) heroIcon.Hero.Rarity)
        {
            uFrameKernelExtensions.Publish(uFrameKernel.Instance, new OpenConfirmPopupCommand()
            {
                Content = Localize.Get("HERO_RARITY_HIGHER_THAN_BASE"),
                CallbackYes = () => { OnSetMaterialHero(viewModel, heroIcon); },
                CallbackNo = () => { }
            });
        }
        else
        {
            OnSetMaterialHero(viewModel, heroIcon);
        }
    }

    /// <summary>
    /// Marks both the icon and its shared data as selected, then hands OnAddMaterial a clone that
    /// keeps the same Data, so later lookups by Data find it.
    /// </summary>
    private void OnSetMaterialHero(HeroLevelUpViewModel viewModel, HeroIconViewModel heroIcon)
    {
        heroIcon.IconStatus = HeroIconStatusType.Selected;
        heroIcon.Data.IconStatus = HeroIconStatusType.Selected;
        var heroIconSelectedClone = heroIcon.Clone<HeroIconViewModel>(true);
        heroIconSelectedClone.Data = heroIcon.Data;
        viewModel.ExecuteOnAddMaterial(heroIconSelectedClone);
    }

    /// <summary>
    /// Returns every material to Normal on the icon, its data and any bound icon view model before
    /// clearing the list and the price. LevelUpBlResult is left as it is, and callers reset it
    /// themselves.
    /// </summary>
    private void OnResetMaterialList(HeroLevelUpViewModel viewModel)
    {
        for (int i = 0; i < viewModel.MaterialList.Count; i++)
        {
            var heroIcon = viewModel.MaterialList[i];
            heroIcon.IconStatus = HeroIconStatusType.Normal;
            heroIcon.Data.IconStatus = HeroIconStatusType.Normal;
            if (heroIcon.Data.ViewModel != null)
            {
                heroIcon.Data.ViewModel.IconStatus = HeroIconStatusType.Normal;
            }
        }
        viewModel.MaterialList.Clear();
        viewModel.Price = 0;
    }

    /// <summary>
    /// Called when the hero box finishes loading, and closes the waiting popup. A stored
    /// ResultAfterLevelUp, set in OnConfirmCallback, leads to the result view instead of the base
    /// tab.
    /// </summary>
    private void OnLoadHeroComplete(HeroLevelUpViewModel viewModel)
    {
        // Hide waiting popup after load herobox completed
        uFrameKernelExtensions.Publish(uFrameKernel.Instance, new CloseWaitingPopupCommand());
        if (viewModel.ResultAfterLevelUp == null)
        {
            viewModel.ExecuteOnBaseTab();
        }
        else
        {
            viewModel.ExecuteOnShowLevelUpResult();
        }
    }

    public override void OnLevelUp(HeroLevelUpViewModel viewModel)
    {
        base.OnLevelUp(viewModel);
        // When a base hero exists but the material list fails CanPerformListHero, the method
        // returns without any popup here.
        if (viewModel.BaseHero != null && viewModel.MaterialList.Count > 0)
        {
            if (!HeroBoxController.CanPerformListHero(viewModel.MaterialList.ToList()))
            {
                return;
            }
            List<UserHero> materialHero = new List<UserHero>();
            foreach (var heroModel in viewModel.MaterialList)
            {
                materialHero.Add(heroModel.Hero);
            }
            bool isTutorial = Service<TutorialService>.Instance.IsTutorialStrengthen();
            // Computes the full level-up for all materials at once. OnConfirmCallback calls the
            // same method again with true and false when the server reports a big success.
            LevelUpBLResult result = Service<UserStrengthenService>.Instance.OnProcessLevelUpLogic(viewModel.BaseHero.Hero, materialHero, false, !isTutorial);
            // A result of 0 means success. The not-enough-gold error code opens the shop prompt,
            // and any other failure shows the result's own error message.
            if (result.result == 0)
            {
                // Open popup confirm
                this.Publish(new OpenPopupCommand()
                {
                    ContentType = typeof (PopupConfirmLevelUpViewModel),
                    OnCreatedViewModel = vm =>
                    {
                        var popupComfirmVm = vm as PopupConfirmLevelUpViewModel;
                        if (popupComfirmVm != null)
                        {
                            // Clone base hero 
                            var heroIcon = viewModel.BaseHero.Clone<HeroIconViewModel>(true);
                            // After level up popup show ModelHero have bind new Hero object so need bind old
                            heroIcon.Hero = result.OldUserHero;
                            popupComfirmVm.MaterialListParam = viewModel.MaterialList;
                            popupComfirmVm.HeroIconParam = heroIcon;
                            popupComfirmVm.PriceParam = viewModel.Price;
                            popupComfirmVm.OnConfirmCallBack = OnCheckHeroEquip;
                            // OnCheckHeroEquip and OnConfirmCallback read this array by index, so
                            // it must stay in the order view model first, result second.
                            popupComfirmVm.ObjParam = new object[] {viewModel, result};
                        }
                    }
                });
            }
            else if (result.errorCode == GameDefine.ERROR_CODE_NOT_ENOUGH_GOLD)
            {
                Service<ShopService>.Instance.ShowLackOfMoney(CurrencyType.Gold);
            }
            else
            {
                this.Publish(new OpenRetryPopupCommand()
                {
                    Content = result.errorMessage
                });
            }
        }
        else if (viewModel.BaseHero == null)
        {
            uFrameKernelExtensions.Publish(uFrameKernel.Instance, new OpenRetryPopupCommand()
            {
                Content = Localize.Get("SELECT_BASE_HERO")
            });
        }
        else if (viewModel.MaterialList.Count == 0)
        {
            uFrameKernelExtensions.Publish(uFrameKernel.Instance, new OpenRetryPopupCommand()
            {
                Content = Localize.Get("SELECT_MATERIAL_HERO")
            });
        }
    }

    /// <summary>
    /// Collects the materials that still have equipment, shows them as non-interactable clones in a
    /// warning popup, and continues to OnConfirmCallback only on accept. With no equipped
    /// materials, it continues at once.
    /// </summary>
    private void OnCheckHeroEquip(object[] obj)
    {
        HeroLevelUpViewModel viewModel = (HeroLevelUpViewModel)obj[0];
        LevelUpBLResult result = (LevelUpBLResult)obj[1];

        var heroesHasEquip = new ModelCollection<HeroIconViewModel>();

        var materialList = viewModel.MaterialList;
        bool isHasEquipment = false;
        foreach (var hero in materialList)
        {
            if (hero.Hero.HeroEquips.Where(e => !e.UserEquipId.Equals(0)).ToList().Count > 0)
            {
                var cloneHero = hero.Clone<HeroIconViewModel>(true);
                cloneHero.Interactable = false;
                heroesHasEquip.Add(cloneHero);
                isHasEquipment = true;
            }
        }
        if (isHasEquipment)
        {
            uFrameKernelExtensions.Publish(uFrameKernel.Instance, new OpenPopupCommand()
            {
                ContentType = typeof (PopupConfirmHeroHasEquipViewModel),
                BeforeShow = vm =>
                {
                    var popup = vm as PopupConfirmHeroHasEquipViewModel;
                    if (popup != null)
                    {
                        popup.TitleMessage = Localize.Get("PopupConfirm_Title_Hero_Has_Equip");
                        popup.ContentMessage = Localize.Get("PopupConfirm_Msg_Hero_Has_Equip");
                        popup.AcceptLabel = Localize.Get("TEXT_OK");
                        popup.CancelLabel = Localize.Get("TEXT_CANCEL");

                        popup.HeroIcons.Clear();
                        popup.HeroIcons.AddRange(heroesHasEquip);

                        // Same two-element layout as ObjParam, which OnConfirmCallback unpacks by
                        // index.
                        popup.AcceptParam = new object[] {viewModel, result};
                        popup.AcceptCallback = OnConfirmCallback;
                    }
                }
            });
        }
        else
        {
            OnConfirmCallback(new object[] {viewModel, result});
        }
    }

    /// <summary>
    /// Saves a successful result. Input is locked with an empty key before the save, and it is
    /// unlocked at the end of the success action or by the failure callback.
    /// </summary>
    private void OnConfirmCallback(object[] obj)
    {
        HeroLevelUpViewModel viewModel = (HeroLevelUpViewModel) obj[0];
        LevelUpBLResult result = (LevelUpBLResult) obj[1];
        if (result.result == 0)
        {
            Action<HeroLevelUpResponse> levelUpSucceseFunc = (HeroLevelUpResponse) =>
            {
                // On a big success the closure's result variable is replaced by a recomputation
                // with the third argument true. The stored ResultAfterLevelUp and the result
                // screen then both use the recomputed value.
                if (HeroLevelUpResponse.IsBigSuccess)
                {
                    result = Service<UserStrengthenService>.Instance.OnProcessLevelUpLogic(result.OldUserHero,
                        result.HeroMaterial, true, false);
                    result.IsBigSuccess = HeroLevelUpResponse.IsBigSuccess;
                }

                viewModel.LevelUpBlResult = new LevelUpBLResult();
                // Get all hero material before clear list
                var listTemp = new ModelCollection<HeroIconViewModel>();
                listTemp.AddRange(viewModel.MaterialList);
                // Remove material on list
                foreach (var heroIcon in viewModel.MaterialList)
                {
                    // Consumed materials are taken out of whichever pair of lists the box is
                    // currently using, either the custom tutorial lists or the regular ones.
                    if (viewModel.HeroBox.IsUseCustomList)
                    {
                        viewModel.HeroBox.HeroCustomList.Remove(heroIcon.Data);
                        viewModel.HeroBox.AllHeroCustomList.Remove(heroIcon.Data);
                    }
                    else
                    {
                        viewModel.HeroBox.HeroList.Remove(heroIcon.Data);
                        viewModel.HeroBox.AllHeroList.Remove(heroIcon.Data);
                    }
                }
                OnResetMaterialList(viewModel);
                viewModel.HeroBox.ExecuteOnRefreshHero();
                // Resetting the tab lets the next ExecuteOnBaseTab or ExecuteOnMaterialTab apply
                // its filters instead of returning early.
                viewModel.CurrentTab = MenuTabType.None;

                // When the hero box load completes, OnLoadHeroComplete finds this non-null result
                // and calls OnShowLevelUpResult instead of opening the base tab.
                viewModel.ResultAfterLevelUp = result;
                viewModel.IsConfirmed = true;
                // Open Result screen
                uFrameKernelExtensions.Publish(uFrameKernel.Instance, new OpenScreenCommand()
                {
                    ContentType = typeof (StrengThenViewModel),
                    OnCreatedViewModel = vm =>
                    {
                        var strenThenVM = vm as StrengThenViewModel;
                        if (strenThenVM != null)
                        {
                            strenThenVM.BigSuccess = result.IsBigSuccess;
                            strenThenVM.StrengThenType = StrengThenType.CharLevelUp;
                            strenThenVM.Result = result;
                            strenThenVM.HeroMaterials.Clear();
                            strenThenVM.HeroMaterials = listTemp;
                        }
                    },
                    DestroyWhenClose = true,
                    AllowBack = false
                });
                EventSystemManager.Instance.Unlock(string.Empty);
            };
            EventSystemManager.Instance.Lock(string.Empty);
            // Outside the tutorial the result is saved through UserStrengthenService. In the
            // tutorial the step is marked finished, its trigger is set, and the success action
            // runs with a new, empty HeroLevelUpResponse.
            if (!Service<TutorialService>.Instance.IsTutorialStrengthen())
            {
                Service<UserStrengthenService>.Instance.OnSaveLevelUpResult(result, levelUpSucceseFunc,
                    () => EventSystemManager.Instance.Unlock(string.Empty));
            }
            else
            {
                Service<TutorialService>.Instance.SetFinish(TutorialDefine.Strengthen, () =>
                {
                    TutorialTriggers.Set(TutorialTrigger.OnFinishStrengthen);
                    levelUpSucceseFunc(new HeroLevelUpResponse());
                });
            }
        }
    }

    /// <summary>
    /// Restores the levelled hero as the base after a level-up. Only HeroBox.HeroList is searched,
    /// not the custom list. If the stored hero can still be strengthened and its box entry exists,
    /// the hero stays selected for another round; otherwise the base is cleared and the base tab
    /// opens.
    /// </summary>
    public override void OnShowLevelUpResult(HeroLevelUpViewModel viewModel)
    {
        base.OnShowLevelUpResult(viewModel);
        var result = viewModel.ResultAfterLevelUp;
        HeroIconData baseHeroIconData = null;
        foreach (var heroIconData in viewModel.HeroBox.HeroList)
        {
            if (heroIconData.Hero.Id == result.NewUserHero.Id)
            {
                baseHeroIconData = heroIconData;
                break;
            }
        }
        var heroFromData = DataService<long, UserData>.Instance.Get<UserHero>(result.NewUserHero.Id);
        if (heroFromData != null && heroFromData.CanStrengthen && baseHeroIconData != null)
        {
            // Clearing first empties the materials and price, so the rebuilt base starts with no
            // preview totals carried over.
            viewModel.ExecuteOnSetBaseHero(null);

            viewModel.BaseHero = this.CreateViewModel<HeroIconViewModel>();
            viewModel.BaseHero.Data = baseHeroIconData;
            viewModel.BaseHero.Data.Hero = result.NewUserHero;
            viewModel.BaseHero.Data.IconStatus = HeroIconStatusType.Selected;
            if (viewModel.BaseHero.Data.ViewModel != null)
            {
                viewModel.BaseHero.Data.ViewModel.IconStatus = HeroIconStatusType.Selected;
            }
            viewModel.BaseHero.Hero = result.NewUserHero;
            // The icon is set to Normal while its shared data stays Selected, which matches how
            // OnSetBaseHero treats a stored base.
            viewModel.BaseHero.IconStatus = HeroIconStatusType.Normal;
            viewModel.ExecuteOnSetBaseHero(viewModel.BaseHero);
        }
        else
        {
            if (viewModel.BaseHero != null)
            {
                viewModel.BaseHero.Data.IconStatus = HeroIconStatusType.Normal;
                if (viewModel.BaseHero.Data.ViewModel != null)
                {
                    viewModel.BaseHero.Data.ViewModel.IconStatus = HeroIconStatusType.Normal;
                }
                viewModel.ExecuteOnSetBaseHero(null);
            }
            viewModel.ExecuteOnBaseTab();
        }
    }

    /// <summary>
    /// Applies the base-tab filters to the hero box. Only heroes that can level up are shown,
    /// heroes whose master lists the ForSell or ForExp usage are hidden, and any current material
    /// is excluded by its id.
    /// </summary>
    public override void OnBaseTab(StrengthenCommonViewModel viewModel)
    {
        base.OnBaseTab(viewModel);
        var mainViewModel = viewModel as HeroLevelUpViewModel;
        if (mainViewModel.CurrentTab == MenuTabType.BaseTab)
        {
            return;
        }

        mainViewModel.CurrentTab = MenuTabType.BaseTab;
        if (viewModel.HeroBox == null || viewModel.HeroBox.SortFilter == null)
            return;
        var sortFilter = viewModel.HeroBox.SortFilter;
        sortFilter.OnResetCondition();
        sortFilter.CanLevelUp = true;
        sortFilter.CustomChecker += hero =>
        {
            if (hero.MasterHero.ContainUsage(HeroUsageType.ForSell))
            {
                return false;
            }
            if (hero.MasterHero.ContainUsage(HeroUsageType.ForExp))
            {
                return false;
            }
            return true;
        };
        foreach (var heroIcon in mainViewModel.MaterialList)
        {
            sortFilter.ExceptFilter.Add(heroIcon.Hero.Id);
        }
        viewModel.HeroBox.ExecuteOnRefreshHero();
    }

    /// <summary>
    /// Updates the label on each listed hero for the current tab. The base tab clears the labels.
    /// The material tab with a base shows Exp, with a 1.5 multiplier when the material has the same
    /// type as the base or is Rainbow, and 1 otherwise. The material tab without a base clears the
    /// labels, and other tabs leave them unchanged.
    /// </summary>
    private void OnFilterExpStatus(HeroLevelUpViewModel viewModel)
    {
        for (int i = 0, count = viewModel.HeroBox.HeroList.Count; i < count; i++)
        {
            var hero = viewModel.HeroBox.HeroList[i];
            if (viewModel.CurrentTab == MenuTabType.BaseTab)
            {
                hero.LabelStatus = HeroIconLabelStatus.None;
                // Only entries with a bound icon view model are pushed to the screen. The others
                // keep the value on their data until they are bound.
                if (hero.ViewModel != null)
                {
                    hero.ViewModel.ExecuteOnChangeLabel(hero.LabelStatus);
                }
            }
            else if (viewModel.CurrentTab == MenuTabType.MaterialTab)
            {
                if (viewModel.BaseHero != null)
                {
                    hero.LabelStatus = HeroIconLabelStatus.Exp;
                    if (viewModel.BaseHero.HeroType == hero.Hero.Master.Type || hero.Hero.Master.Type == HeroType.Rainbow)
                    {
                        hero.DoubleExp = 1.5f;
                    }
                    else
                    {
                        hero.DoubleExp = 1f;
                    }
                    if (hero.ViewModel != null)
                    {
                        hero.ViewModel.DoubleExp = hero.DoubleExp;
                        hero.ViewModel.ExecuteOnChangeLabel(hero.LabelStatus);
                    }
                }
                else
                {
                    hero.LabelStatus = HeroIconLabelStatus.None;
                    if (hero.ViewModel != null)
                    {
                        hero.ViewModel.ExecuteOnChangeLabel(hero.LabelStatus);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Applies the material-tab filters, which hide the leader, locked heroes and the base hero
    /// itself (matched by its id as a string). With no base selected, the rarity filter is limited
    /// to RarityType.Zero.
    /// </summary>
    public override void OnMaterialTab(StrengthenCommonViewModel viewModel)
    {
        base.OnMaterialTab(viewModel);
        var mainViewModel = viewModel as HeroLevelUpViewModel;
        if (mainViewModel.CurrentTab == MenuTabType.MaterialTab)
        {
            return;
        }

        mainViewModel.CurrentTab = MenuTabType.MaterialTab;
        if (viewModel.HeroBox == null || viewModel.HeroBox.SortFilter == null)
            return;
        var sortFilter = viewModel.HeroBox.SortFilter;
        sortFilter.OnResetCondition();
        sortFilter.IsHideLeader = true;
        sortFilter.IsHideLockHero = true;
        if (viewModel.BaseHero != null)
        {
            sortFilter.ExceptHeroId = viewModel.BaseHero.Hero.Id.ToString();
        }
        else
        {
            sortFilter.RarityFilter = new List<RarityType>() {RarityType.Zero};
        }
        viewModel.HeroBox.ExecuteOnRefreshHero();
    }

    /// <summary>
    /// Adds one material and extends the preview step by step. The gold and exp for this material
    /// are added to the totals, and then only this material's exp is applied to the previous
    /// projection. For example, with materials A then B, A's exp is applied to the base and B's exp
    /// to the hero projected after A.
    /// </summary>
    public override void OnAddMaterial(StrengthenCommonViewModel viewModel, HeroIconViewModel arg)
    {
        base.OnAddMaterial(viewModel, arg);
        HeroLevelUpViewModel mainViewModel = (HeroLevelUpViewModel) viewModel;
        if (mainViewModel.BaseHero != null)
        {
            arg.IconStatus = HeroIconStatusType.Normal;
            // The click on the added slot goes back through OnSelectMaterialHero, which finds the
            // material by its Data and removes it.
            arg.OnClickHeroIcon.Subscribe(x => OnSelectMaterialHero(mainViewModel, (HeroIconViewModel) x.Sender));
            mainViewModel.MaterialList.Add(arg);
            // Calculate LevelUpBlResult
            var levelUpBlResult = mainViewModel.LevelUpBlResult;
            var baseHero = mainViewModel.BaseHero.Hero.UserHeroClone;
            bool isTutorial = Service<TutorialService>.Instance.IsTutorialStrengthen();
            if (!isTutorial)
            {
                // Outside the tutorial, the base is read fresh from HeroService. Tutorial heroes
                // come from the icon's own hero.
                baseHero = Service<HeroService>.Instance.GetUserHeroById(mainViewModel.BaseHero.Hero.Id).UserHeroClone;
            }
            // This material's exp and gold are computed against the unlevelled base, not the
            // current projection.
            var tempGold = Service<UserStrengthenService>.Instance.OnHeroGetExp(baseHero, arg.Hero, false, !isTutorial);
            levelUpBlResult.OldUserHero = viewModel.BaseHero.Hero;
            levelUpBlResult.TotalExpCollect += tempGold.TotalExpCollect;
            levelUpBlResult.GoldCost += tempGold.GoldCost;
            // The first material starts from the base clone, and each later one starts from the
            // previous NewUserHero.
            var oldUserHero = levelUpBlResult.NewUserHero == null ? baseHero.UserHeroClone : levelUpBlResult.NewUserHero.UserHeroClone;
            mainViewModel.OldUserHero = oldUserHero;
            mainViewModel.Price = levelUpBlResult.GoldCost;
            // Calculate new level base old level and total exp
            LevelUpBLResult newHero = Service<UserStrengthenService>.Instance.OnHeroLevelUp(oldUserHero.UserHeroClone, tempGold.TotalExpCollect, true);
            levelUpBlResult.OverExp = newHero.OverExp;
            levelUpBlResult.NewUserHero = newHero.NewUserHero;
            mainViewModel.NewUserHero = levelUpBlResult.NewUserHero.UserHeroClone;
        }
    }

    /// <summary>
    /// Removes a material by matching its Data, since the clicked icon may be either the box icon
    /// or the list clone. With a base selected, its gold and exp are subtracted from the totals,
    /// and the projection is recomputed through OnHeroLevelUp with false. At least one earlier add
    /// must have set LevelUpBlResult.NewUserHero.
    /// </summary>
    public override void OnRemoveMaterial(StrengthenCommonViewModel viewModel, HeroIconViewModel arg)
    {
        base.OnRemoveMaterial(viewModel, arg);
        var moddifiListViewModel = viewModel as HeroLevelUpViewModel;
        arg.IconStatus = HeroIconStatusType.Normal;
        var selected = moddifiListViewModel.MaterialList.FirstOrDefault((x) => x.Data == arg.Data);
        if (selected != null)
        {
            selected.Data.IconStatus = HeroIconStatusType.Normal;
            if (selected.Data.ViewModel != null)
            {
                selected.Data.ViewModel.IconStatus = HeroIconStatusType.Normal;
            }
            moddifiListViewModel.MaterialList.Remove(selected);
            bool isTutorial = Service<TutorialService>.Instance.IsTutorialStrengthen();
            if (moddifiListViewModel.BaseHero != null)
            {
                var levelUpBlResult = moddifiListViewModel.LevelUpBlResult;
                // Here the removed amount is computed against the current projection, while
                // OnAddMaterial computes against the base.
                var tempGold = Service<UserStrengthenService>.Instance.OnHeroGetExp(levelUpBlResult.NewUserHero, arg.Hero, false, !isTutorial);
                levelUpBlResult.OldUserHero = viewModel.BaseHero.Hero; // Remove data form old unit
                levelUpBlResult.TotalExpCollect -= tempGold.TotalExpCollect;
                levelUpBlResult.GoldCost -= tempGold.GoldCost;
                moddifiListViewModel.OldUserHero = levelUpBlResult.NewUserHero.UserHeroClone;
                moddifiListViewModel.Price = levelUpBlResult.GoldCost;
                // Any stored overflow exp is taken off the removed amount and then cleared. For
                // example, a removed amount of 300 with OverExp 50 passes 250 to OnHeroLevelUp.
                if (levelUpBlResult.OverExp > 0)
                {
                    tempGold.TotalExpCollect -= levelUpBlResult.OverExp;
                    levelUpBlResult.OverExp = 0;
                }
                LevelUpBLResult newHero = Service<UserStrengthenService>.Instance.OnHeroLevelUp(levelUpBlResult.NewUserHero, tempGold.TotalExpCollect, false);
                levelUpBlResult.NewUserHero = newHero.NewUserHero;
                viewModel.NewUserHero = levelUpBlResult.NewUserHero.UserHeroClone;
            }
        }
    }

    /// <summary>
    /// Sets or clears the base hero. A non-null hero is stored, its click resets the base, and the
    /// screen moves to the material tab. Null clears the materials, price and base, and goes back
    /// to the base tab only when the material tab is open.
    /// </summary>
    public override void OnSetBaseHero(StrengthenCommonViewModel viewModel, HeroIconViewModel arg)
    {
        base.OnSetBaseHero(viewModel, arg);
        HeroLevelUpViewModel mainViewModel = (HeroLevelUpViewModel) viewModel;
        if (arg != null)
        {
            mainViewModel.BaseHero = arg;
            // Every non-null call subscribes again on the icon it is given, which can be the same
            // icon passed in more than once.
            mainViewModel.BaseHero.OnClickHeroIcon.Subscribe(command => mainViewModel.ExecuteOnResetBaseHero(command.Sender as HeroIconViewModel));
            mainViewModel.BaseHero.IconStatus = HeroIconStatusType.Normal;

            if (Service<TutorialService>.Instance.IsTutorialStrengthen())
            {
                // In the tutorial the switch to the material tab waits one frame and runs on the
                // main thread.
                Observable.TimerFrame(1).ObserveOnMainThread().Subscribe(x => mainViewModel.ExecuteOnMaterialTab());
            }
            else
            {
                mainViewModel.ExecuteOnMaterialTab();
            }
        }
        else
        {
            OnResetMaterialList(mainViewModel);
            mainViewModel.Price = 0;
            mainViewModel.BaseHero = null;
            if (mainViewModel.CurrentTab == MenuTabType.MaterialTab)
            {
                mainViewModel.ExecuteOnBaseTab();
            }
        }
    }

    public override void OnChangBoxDescription(StrengthenCommonViewModel viewModel, string arg)
    {
        base.OnChangBoxDescription(viewModel, arg);
        HeroLevelUpViewModel mainViewModel = (HeroLevelUpViewModel) viewModel;
        if (mainViewModel.HeroBox != null)
        {
            // The description is forwarded only when a hero box is attached, and otherwise it is
            // dropped.
            mainViewModel.HeroBox.BoxDescription = arg;
        }
    }

    public override void OnLoadBaseAnimation(StrengthenCommonViewModel viewModel, HeroAnimationViewModel arg)
    {
        base.OnLoadBaseAnimation(viewModel, arg);
    }

    public override void OnLoadMaterialAnimationHandler(OnLoadMaterialAnimationCommand command)
    {
        base.OnLoadMaterialAnimationHandler(command);
    }

    public override void OnLoadBaseHeroIcon(StrengthenCommonViewModel viewModel, HeroIconViewModel arg)
    {
        base.OnLoadBaseHeroIcon(viewModel, arg);
    }

    public override void OnLoadMaterialHeroIcon(StrengthenCommonViewModel viewModel, HeroIconViewModel arg)
    {
        base.OnLoadMaterialHeroIcon(viewModel, arg);
    }

    /// <summary>
    /// Clicking the base slot clears the base. The stored base icon is Normal, so OnSelectBaseHero
    /// takes its else branch, finds BaseHero equal to the icon passed, and calls
    /// ExecuteOnSetBaseHero(null).
    /// </summary>
    public override void OnResetBaseHero(StrengthenCommonViewModel viewModel, HeroIconViewModel arg)
    {
        base.OnResetBaseHero(viewModel, arg);
        HeroLevelUpViewModel mainViewModel = (HeroLevelUpViewModel) viewModel;
        if (arg.Hero == null || mainViewModel.BaseHero == null)
        {
            return;
        }
        if (arg.Hero.Id == mainViewModel.BaseHero.Hero.Id)
        {
            OnSelectBaseHero(mainViewModel, mainViewModel.BaseHero);
        }
    }

    public override void OnResetMaterialHero(StrengthenCommonViewModel viewModel, HeroIconViewModel arg)
    {
        base.OnResetMaterialHero(viewModel, arg);
    }
}
