/*
 * Runs the hero over-limit screen, where the user picks a base hero and one material hero from a
 * shared hero box, sees the price and confirms the operation. InitModel attaches the box to this
 * view model and loads its heroes, either a fixed tutorial list or the user's heroes, and
 * OnLoadHeroComplete then opens the base tab. Clicks in the box are routed by CurrentTab to base
 * or material selection. Setting a base hero switches to the material tab and clears the material,
 * and adding a material sets Price and, for a same-hero pairing, HolyWaterList. OnOverLimit
 * validates through UserStrengthenService, then a chain of popups passes the view model and result
 * as an object array through OnCheckHeroEquip to OnConfirmCallback, which saves and opens the
 * result screen.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class HeroOverLimitNewController : HeroOverLimitNewControllerBase
{
    public override void InitializeHeroOverLimitNew(HeroOverLimitNewViewModel viewModel)
    {
        base.InitializeHeroOverLimitNew(viewModel);
    }
    public override void InitModel(StrengthenCommonViewModel viewModel)
    {
        // The cast throws InvalidCastException if this controller is given any other
        // StrengthenCommonViewModel; every override below makes the same assumption.
        var vm = (HeroOverLimitNewViewModel)viewModel;
        EventNotifier<TutorialEvent>.Instance.Notify("OnInitOverlimit", vm);
        // The box is shared through LayerManagerViewModel. A new one is created only when no
        // shared box exists and this view model has none either; if only the view model has one,
        // box stays null and the rebinding below is skipped.
        var box = LayerManagerViewModel.GetCommonViewModel(PreloadScreenEnum.HeroBoxViewModel) as HeroBoxViewModel;
        if (box == null && viewModel.HeroBox == null)
        {
            box = this.CreateViewModel<HeroBoxViewModel>();
        }

        // Callbacks are rebound only when the box currently belongs to another parent, so running
        // InitModel again on the same screen does not attach the handlers twice.
        if (box != null && box.IsDifferenceParent(viewModel))
        {
            // De-binding the behavior of the old box.
            box.ExecuteAttachBinding(viewModel);

            // add some event or delegate to box viewModel.
            box.BindingLoadHeroComplete(vm, (model) => OnLoadHeroComplete((HeroOverLimitNewViewModel)model));
            box.BindingClickHeroInBox(vm, (model, icon) => OnClickHeroInBox((HeroOverLimitNewViewModel)model, icon));
            // After the box refreshes its data, the base hero icon is rebuilt so the base slot
            // stays in step with the refreshed list.
            box.CallbackRefreshData = () =>
                {
                    if (viewModel.BaseHero != null)
                    {
                        viewModel.BaseHero.ExecuteOnInitHeroIcon();
                    }
                };
        }

        base.InitModel(viewModel);

        // In the over-limit tutorial the user's heroes are replaced by four heroes built by the
        // tutorial service from its settings: one base and three materials of the rarities shown.
        // The sort filter is reset first so no leftover condition hides them.
        if (Service<TutorialService>.Instance.IsTutorialOverlimit())
        {
            var customList = vm.HeroBox.CustomHeroList = new List<UserHero>();

            vm.HeroBox.SortFilter.ResetSortFilter();

            var set = Service<TutorialService>.Instance.GetSetting();
            customList.Add(Service<TutorialService>.Instance.CreateUserHero(set.OverlimitHeroBase, RarityType.Six, 30));
            customList.Add(Service<TutorialService>.Instance.CreateUserHero(set.OverlimitHeroMaterial1, RarityType.Six, 1));
            customList.Add(Service<TutorialService>.Instance.CreateUserHero(set.OverlimitHeroMaterial2, RarityType.Five, 20));
            customList.Add(Service<TutorialService>.Instance.CreateUserHero(set.OverlimitHeroMaterial3, RarityType.Four, 10));

            // The tutorial list is loaded through the custom-list path; the normal path below
            // loads the user's own heroes.
            vm.HeroBox.ExecuteOnLoadHeroFromList();
        }
        else
        {
            vm.HeroBox.ExecuteOnLoadHero();
        }
        // Clearing the base hero also clears the material. CurrentTab is then set to None so that
        // the ExecuteOnBaseTab call in OnLoadHeroComplete is not skipped by OnBaseTab's same-tab
        // guard.
        vm.ExecuteOnSetBaseHero(null);
        vm.CurrentTab = MenuTabType.None;

        // The waiting popup opened here is closed in OnLoadHeroComplete once the box reports that
        // loading has finished.
        uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());
    }

    /// <summary>
    /// Runs through the box's load-complete binding. It opens the base tab, which applies the base
    /// filter, and then warns if nothing can be over-limited.
    /// </summary>
    private void OnLoadHeroComplete(HeroOverLimitNewViewModel viewModel)
    {
        uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());

        viewModel.ExecuteOnBaseTab();

        // SkipCheckNoHero is a one-shot flag: it suppresses the empty-list warning for a single
        // load and is reset here.
        if (viewModel.SkipCheckNoHero)
        {
            viewModel.SkipCheckNoHero = false;
        }
        else
        {
            if (viewModel.HeroBox.IsListEmpty)
            {
                uFrameKernel.Instance.Publish(new OpenRetryPopupCommand()
                {
                    Content = Localize.Get("HAS_NOT_HERO_TO_OVERLIMIT")
                });
            }
        }
    }

    /// <summary>
    /// Clicks made while CurrentTab is None, before loading completes or after a finished
    /// over-limit, fall through both branches and are ignored.
    /// </summary>
    private void OnClickHeroInBox(HeroOverLimitNewViewModel viewModel, HeroIconViewModel heroIcon)
    {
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
    /// Toggles the base hero. A clicked icon that is already Selected is unmarked and the base is
    /// cleared. Otherwise the previous base is unmarked on its shared Data and on that data's view
    /// model. If the clicked icon is the base slot instance itself, as passed by OnResetBaseHero,
    /// the base is cleared and nothing new is selected; in any other case the clicked hero replaces
    /// it.
    /// </summary>
    private void OnSelectBaseHero(HeroOverLimitNewViewModel viewModel, HeroIconViewModel heroIcon)
    {
        if (heroIcon.IconStatus == HeroIconStatusType.Selected)
        {
            heroIcon.IconStatus = HeroIconStatusType.Normal;
            heroIcon.Data.IconStatus = heroIcon.IconStatus;
            viewModel.ExecuteOnSetBaseHero(null);
        }
        else
        {
            if (viewModel.BaseHero != null)
            {
                viewModel.BaseHero.Data.IconStatus = HeroIconStatusType.Normal;
                if( viewModel.BaseHero.Data.ViewModel != null ) {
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
            // The base slot gets a clone, but Data is shared so that status changes made through
            // the slot also reach the entry in the box.
            var newHero = heroIcon.Clone(true);
            newHero.Data = heroIcon.Data;
            viewModel.ExecuteOnSetBaseHero(newHero);
        }
    }

    /// <summary>
    /// Material selection needs a base hero and is refused with a popup once the base hero's
    /// MaxLevel has reached GameDefine.MAX_LEVEL_OVERLIMIT.
    /// </summary>
    private void OnSelectMaterialHero(HeroOverLimitNewViewModel viewModel, HeroIconViewModel heroIcon)
    {
        if (viewModel.BaseHero == null)
            return;

        if (viewModel.BaseHero.Hero.MaxLevel < GameDefine.MAX_LEVEL_OVERLIMIT)
        {
            if (heroIcon.IconStatus == HeroIconStatusType.Selected)
            {
                heroIcon.Data.IconStatus = HeroIconStatusType.Normal;
                heroIcon.IconStatus = HeroIconStatusType.Normal;
                viewModel.ExecuteOnAddMaterial(null);
            }
            else
            {
                // A hero that is in a user deck can be used as material only after the user
                // confirms the warning; choosing No does nothing.
                if (Service<UserDeckService>.Instance.IsUserHeroInDeck(heroIcon.Hero.Id))
                {
                    uFrameKernel.Instance.Publish(new OpenConfirmPopupCommand()
                    {
                        Content = Localize.Get("HERO_IN_TEAM_WARNING"),
                        CallbackNo = () => { },
                        CallbackYes = () =>
                        {
                            OnSetMaterialHero(viewModel, heroIcon);
                        },
                    });
                }
                else
                {
                    OnSetMaterialHero(viewModel, heroIcon);
                }
            }
        }
        else
        {
            uFrameKernel.Instance.Publish(new OpenRetryPopupCommand()
            {
                Content = Localize.Get("HERO_LEVEL_IS_MAX")
            });
        }
    }

    /// <summary>
    /// Only one material is kept. Choosing the same Data again clears it and returns, which makes
    /// the click a toggle; choosing a different hero clears the old one and then sets the new one.
    /// </summary>
    private void OnSetMaterialHero(HeroOverLimitNewViewModel viewModel, HeroIconViewModel heroIcon)
    {
        if (viewModel.MaterialHero != null)
        {
            var isNewHero = true;
            if (viewModel.MaterialHero.Data == heroIcon.Data)
            {
                isNewHero = false;
            }

            // clear all material.
            viewModel.ExecuteOnAddMaterial(null);

            if (isNewHero == false)
            {
                return;
            }
        }

        heroIcon.Data.IconStatus = HeroIconStatusType.Selected;
        heroIcon.IconStatus = heroIcon.Data.IconStatus;
        // As with the base hero, the slot holds a clone that shares Data with the box entry.
        var newHero = heroIcon.Clone(true);
        newHero.Data = heroIcon.Data;
        viewModel.ExecuteOnAddMaterial(newHero);
    }

    /// <summary>
    /// Starts an over-limit only when both slots are filled; otherwise it asks for a base hero.
    /// </summary>
    public override void OnOverLimit(HeroOverLimitNewViewModel viewModel)
    {
        base.OnOverLimit(viewModel);
        if (viewModel.BaseHero != null && viewModel.MaterialHero != null)
        {
            var checkHero = new List<HeroIconViewModel>();
            checkHero.Add(viewModel.MaterialHero);
            // The material is checked through HeroBoxController.CanPerformListHero as a one-item
            // list; if the check fails the method returns without any popup of its own.
            if (!HeroBoxController.CanPerformListHero(checkHero))
                return;
            // Price is truncated to int for the service's cost check; the service also receives a
            // snapshot copy of HolyWaterList.
            var ret =
                Service<UserStrengthenService>.Instance.OnProgressOverLimitLogic(viewModel.BaseHero.Hero,
                    viewModel.MaterialHero.Hero, viewModel.HolyWaterList.ToList(), (int)viewModel.Price);
            // A result of 0 means the service accepted the operation, and the same ret object is
            // carried through every confirmation step to the save.
            if (ret.result == 0)
            {
                uFrameKernel.Instance.Publish(new OpenPopupCommand()
                {
                    ContentType = typeof(PopupConfirmOverLimitViewModel),
                    OnCreatedViewModel = (m) =>
                    {
                        var popup = m as PopupConfirmOverLimitViewModel;
                        if (popup != null)
                        {
                            popup.BaseHeroIconParam = viewModel.BaseHero;
                            popup.MaterialHeroIconParam = viewModel.MaterialHero;
                            popup.PriceParam = viewModel.Price;
                            popup.OnConfirmCallBack = OnCheckHeroEquip;
                            // The array order, view model first and result second, is what
                            // OnCheckHeroEquip reads by index, so both sides must change together.
                            popup.ObjParam = new object[]
                            {
                                viewModel,
                                ret
                            };
                        }
                    }
                });
            }
            else
            {
                // show error
                if (ret.errorCode == 101)
                {
                    Service<ShopService>.Instance.ShowLackOfMoney(CurrencyType.Gold);
                }
                else
                {
                    uFrameKernel.Instance.Publish(new OpenRetryPopupCommand()
                    {
                        Content = ret.errorMessage
                    });
                }
            }
        }
        else
        {
            uFrameKernel.Instance.Publish(new OpenRetryPopupCommand()
            {
                Content = Localize.Get("SELECT_BASE_HERO")
            });
        }
    }
    /// <summary>
    /// Runs after the user confirms the over-limit popup. If the material hero still has equipment,
    /// a second confirmation listing it is shown; otherwise it goes straight to OnConfirmCallback
    /// with the same array.
    /// </summary>
    private void OnCheckHeroEquip(object[] obj)
    {
        HeroOverLimitNewViewModel viewModel = (HeroOverLimitNewViewModel)obj[0];
        UserStrengthenService.OverlimitBLResult ret = (UserStrengthenService.OverlimitBLResult)obj[1];
        var heroesHasEquip =new ModelCollection<HeroIconViewModel>();
        var matHeroes = new List<HeroIconViewModel>();
        matHeroes.Add(viewModel.MaterialHero);

        var isHasEquip = false;

        // Get all equip mat.
        foreach (var hero in matHeroes)
        {
            // A hero counts as equipped when any HeroEquips entry has a UserEquipId other than 0.
            // The clone shown in the popup is made non-interactable so it is display only.
            if (hero.Hero.HeroEquips.Where(e => !e.UserEquipId.Equals(0L)).ToList().Count > 0)
            {
                var h = hero.Clone(true);
                h.Interactable = false;
                heroesHasEquip.Add(h);
                isHasEquip = true;
            }
        }

        if (isHasEquip)
        {
            uFrameKernel.Instance.Publish(new OpenPopupCommand()
            {
                ContentType = typeof(PopupConfirmHeroHasEquipViewModel),
                BeforeShow = (vm) =>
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
                        // The accept parameter repeats the view model and result order expected by
                        // OnConfirmCallback.
                        popup.AcceptParam = new object[] { viewModel, ret };
                        popup.AcceptCallback = OnConfirmCallback;
                    }
                }
            });
        }
        else
        {
            OnConfirmCallback(new object[] { viewModel, ret });
        }
    }

    /// <summary>
    /// Saves the over-limit, and only in the save's completion callback opens the result screen and
    /// removes the consumed material from the box.
    /// </summary>
    private void OnConfirmCallback(object[] obj)
    {
        HeroOverLimitNewViewModel viewModel = (HeroOverLimitNewViewModel)obj[0];
        UserStrengthenService.OverlimitBLResult ret = (UserStrengthenService.OverlimitBLResult)obj[1];

        if (ret.result == 0)
        {
            Service<UserStrengthenService>.Instance.SaveOverLimitResult(ret, () =>
            {
                // The result screen is destroyed on close and does not allow going back, and it
                // receives the same result that was used for the save.
                uFrameKernel.Instance.Publish(new OpenScreenCommand()
                {
                    ContentType = typeof(CharFusionViewModel),
                    OnCreatedViewModel = (vm) =>
                    {
                        var sc = vm as CharFusionViewModel;
                        if (sc != null)
                        {
                            sc.ResultOverLimit = ret;
                            sc.CharFusionType = CharFusionType.CharOverLimit;
                        }
                    },
                    DestroyWhenClose = true,
                    AllowBack = false
                });

                // The material is removed from whichever pair of lists the box is using, the
                // tutorial custom lists or the normal ones, using the shared Data reference.
                if (viewModel.HeroBox.IsUseCustomList)
                {
                    viewModel.HeroBox.HeroCustomList.Remove(viewModel.MaterialHero.Data);
                    viewModel.HeroBox.AllHeroCustomList.Remove(viewModel.MaterialHero.Data);
                }
                else
                {
                    viewModel.HeroBox.HeroList.Remove(viewModel.MaterialHero.Data);
                    viewModel.HeroBox.AllHeroList.Remove(viewModel.MaterialHero.Data);
                }

                viewModel.HeroBox.ExecuteOnRefreshHero();

                // clear data
                viewModel.HolyWaterList.Clear();
                viewModel.Price = 0;
                viewModel.CurrentTab = MenuTabType.None;
            });
        }
    }

    /// <summary>
    /// Switching to the base tab does nothing if it is already active. Note that CurrentTab is set
    /// before the box null check, so the tab changes even when the filter cannot be applied.
    /// </summary>
    public override void OnBaseTab(StrengthenCommonViewModel viewModel)
    {
        base.OnBaseTab(viewModel);
        var vm = (HeroOverLimitNewViewModel)viewModel;

        if (vm.CurrentTab == MenuTabType.BaseTab)
            return;

        vm.CurrentTab = MenuTabType.BaseTab;

        if (viewModel.HeroBox == null || viewModel.HeroBox.SortFilter == null)
            return;

        var sortFilter = viewModel.HeroBox.SortFilter;
        // The base tab lists heroes at their normal maximum level that can be over-limited, and
        // excludes the currently chosen material by Id so the same hero cannot fill both slots.
        sortFilter.OnResetCondition();
        sortFilter.IsMaxLevelNormal = true;
        sortFilter.CanOverlimit = true;
        if (vm.MaterialHero != null)
        {
            sortFilter.ExceptHeroId = vm.MaterialHero.Hero.Id.ToString();
        }

        vm.HeroBox.ExecuteOnRefreshHero();
    }

    /// <summary>
    /// Switching to the material tab sets up a filter that lists only heroes usable with the
    /// current base. Leader and locked heroes are hidden.
    /// </summary>
    public override void OnMaterialTab(StrengthenCommonViewModel viewModel)
    {
        base.OnMaterialTab(viewModel);
        var mainViewModel = (HeroOverLimitNewViewModel)viewModel;

        if (mainViewModel.CurrentTab == MenuTabType.MaterialTab)
            return;

        mainViewModel.CurrentTab = MenuTabType.MaterialTab;

        if (viewModel.HeroBox == null || viewModel.HeroBox.SortFilter == null)
            return;

        var sortFilter = viewModel.HeroBox.SortFilter;
        sortFilter.OnResetCondition();
        sortFilter.IsHideLeader = true;
		sortFilter.IsHideLockHero = true;
        if (mainViewModel.BaseHero != null)
        {
            sortFilter.ExceptHeroId = mainViewModel.BaseHero.Hero.Id.ToString();
            // The checker reads mainViewModel.BaseHero when the filter runs, not when the tab is
            // opened. It accepts every material that CheckMaterialForOverlimit accepts, and also a
            // copy of the same master hero when the base is rarity Six or the copy can itself be
            // over-limited.
            sortFilter.CustomChecker += (hero) =>
            {
                var targetHero = mainViewModel.BaseHero.Hero;
                if (hero.MasterHero.SpecifiedUsages != null)
                {
                    if (hero.MasterHero.ContainSpecifiedHero(targetHero.MasterId
                        , CustomHeroPattern.All)
                     || hero.MasterHero.ContainSpecifiedHero(targetHero.MasterId
                        , CustomHeroPattern.ForOverlimit))
                    {
                        return true;
                    }
                }
                if (hero.MasterHero.ContainUsage(HeroUsageType.ForOverlimitAll))
                {
                    return true;
                }

                if (targetHero.MasterHero.IsSpecial)
                {
                    if (hero.MasterHero.ContainUsage(HeroUsageType.ForOverlimitSpecial))
                    {
                        return true;
                    }
                }
                else
                {
                    if (hero.MasterHero.ContainUsage(HeroUsageType.ForOverlimitNormal))
                    {
                        return true;
                    }
                }

                if (mainViewModel.BaseHero.Hero.MasterId == hero.MasterId)
                {
                    if (mainViewModel.BaseHero.Hero.Rarity.ToInt() == RarityType.Six.ToInt())
                    {
                        return true;
                    }
                    if (hero.CanOverlimit)
                    {
                        return true;
                    }
                }

                return false;
            };
        }
        else
        {
            // With no base hero, ExpectMasterHeroId is given the value the filter receives for the
            // no-base case.
            sortFilter.ExpectMasterHeroId = "-1";
        }

        mainViewModel.HeroBox.ExecuteOnRefreshHero();
    }

    /// <summary>
    /// Sets or clears the single material and recomputes Price and HolyWaterList; a null arg clears
    /// both slots' material state and sets Price to 0.
    /// </summary>
    public override void OnAddMaterial(StrengthenCommonViewModel viewModel, HeroIconViewModel arg)
    {
        base.OnAddMaterial(viewModel, arg);
        var mainViewModel = (HeroOverLimitNewViewModel)viewModel;

        // Here we leave the exist hero if it exist
        // Because we don't know we user want to side by side with BaseHero or  not
        if (mainViewModel.MaterialHero != null)
        {
            // The outgoing material is unmarked in all three places its status is held: the shared
            // Data, the slot icon and the Data's view model.
            mainViewModel.MaterialHero.Data.IconStatus = HeroIconStatusType.Normal;
            mainViewModel.MaterialHero.IconStatus = HeroIconStatusType.Normal;
            if (mainViewModel.MaterialHero.Data.ViewModel != null) {
                mainViewModel.MaterialHero.Data.ViewModel.IconStatus = mainViewModel.MaterialHero.Data.IconStatus;
            }
        }
        // HolyWaterList is cleared on every call, so only the same-hero branch below fills it; in
        // the plain cost branch it stays empty.
        mainViewModel.HolyWaterList.Clear();
        if (arg != null)
        {
            mainViewModel.MaterialHero = arg;

            // Clicking the material slot goes to OnResetMaterialHero, which removes the material
            // again.
            mainViewModel.MaterialHero.OnClickHeroIcon.Subscribe(command => { mainViewModel.ExecuteOnResetMaterialHero(command.Sender as HeroIconViewModel); });

            mainViewModel.MaterialHero.IconStatus = HeroIconStatusType.Normal;

            if (mainViewModel.BaseHero != null)
            {
                // doubleVal multiplies both price and holy-water amounts. It is 1 for a normal
                // base; for a special base it is SpecialFactor with a floor of 1, so a factor of 0
                // gives 1 and a factor of 2 doubles everything.
                var doubleVal = 1;
                if (mainViewModel.BaseHero.Hero.MasterHero.IsSpecial)
                {
                    doubleVal = Service<MasterHeroStrengthenService>.Instance.MasterHeroStrengthen.SpecialFactor < 1 ? 1 : Service<MasterHeroStrengthenService>.Instance.MasterHeroStrengthen.SpecialFactor;
                }
                // The side-by-side case applies when a rarity-Six base is paired with a
                // lower-rarity copy of the same master hero that is not a dedicated over-limit
                // material. The price and holy water then come from the base's pattern for the
                // material's rarity. For example, a Six base with a Five copy uses the Five
                // pattern.
                if (mainViewModel.BaseHero.Hero.Rarity == RarityType.Six
                    && !CheckMaterialForOverlimit(mainViewModel.BaseHero.Hero, arg.Hero)
                    && arg.Hero.Rarity.ToInt() < RarityType.Six.ToInt()
                    && mainViewModel.BaseHero.Hero.MasterId == arg.Hero.MasterId)
                {
                    // Means  2 hero sidebyside to overlimit
                    var pattern = mainViewModel.BaseHero.Hero.GetOverlimitPattern(arg.Hero.Rarity);
                    InitHolyWaterRequest(mainViewModel, pattern, mainViewModel.BaseHero.Hero, doubleVal);
                }
                else
                {
                    // Means 2 hero not side by side
                    mainViewModel.Price = mainViewModel.BaseHero.Hero.OverlimitCost * doubleVal;
                }
            }
            else
            {
                mainViewModel.Price = 0;
            }
        }
        else
        {
            mainViewModel.MaterialHero = null;
            mainViewModel.Price = 0;
        }
    }

    /// <summary>
    /// Returns true when the material is a dedicated over-limit material for this base. That is the
    /// case if it names the base's MasterId under the All or ForOverlimit pattern, has the
    /// ForOverlimitAll usage, or has the usage matching the base's special or normal kind. A null
    /// hero gives false.
    /// </summary>
    private bool CheckMaterialForOverlimit(UserHero baseHero, UserHero materialHero)
    {
        if (baseHero == null || materialHero == null)
        {
            return false;
        }
        if (materialHero.MasterHero.SpecifiedUsages != null)
        {
            if (materialHero.MasterHero.ContainSpecifiedHero(baseHero.MasterId
                , CustomHeroPattern.All)
             || materialHero.MasterHero.ContainSpecifiedHero(baseHero.MasterId
                , CustomHeroPattern.ForOverlimit))
            {
                return true;
            }
        }
        if (materialHero.MasterHero.ContainUsage(HeroUsageType.ForOverlimitAll))
        {
            return true;
        }

        if (baseHero.MasterHero.IsSpecial)
        {
            if (materialHero.MasterHero.ContainUsage(HeroUsageType.ForOverlimitSpecial))
            {
                return true;
            }
        }
        else
        {
            if (materialHero.MasterHero.ContainUsage(HeroUsageType.ForOverlimitNormal))
            {
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// Fills Price and one MaterialViewModel per non-null entry of the pattern. A null pattern
    /// changes nothing, so Price keeps whatever value it held before.
    /// </summary>
    private void InitHolyWaterRequest(HeroOverLimitNewViewModel viewModel, MasterMaterialPattern materialPattern, UserHero userHero, int doubleVal)
    {
        if (materialPattern != null)
        {
            viewModel.Price = materialPattern.Price * doubleVal;
            viewModel.HolyWaterList.Clear();
            for (int index = 0; index < materialPattern.MaterialList.Count; index++)
            {
                var item = materialPattern.MaterialList[index];
                if (item == null)
                {
                    continue;
                }
                var numHave = 0;
                // The owned count comes from the first user material with this item's MasterId,
                // and is 0 when the user has none.
                var material = DataService<long, UserData>.Instance.GetAll<UserMaterial>().FirstOrDefault(x => x.MasterId == item.ItemId);
                if (material != null)
                {
                    numHave = material.Quantity;
                }

                var masterMaterial = DataService<long, MasterData>.Instance.Get<MasterMaterial>(item.ItemId);
                var material_view = this.CreateViewModel<MaterialViewModel>();
                viewModel.HolyWaterList.Add(material_view);
                material_view.MasterMaterial = masterMaterial;
                material_view.Material = material;
                material_view.NumHave = numHave;
                // The requested amount scales by doubleVal. For example, 3 per pattern with a
                // factor of 2 requests 6, and owning 5 makes IsValidate false.
                material_view.NumRequest = item.Number * doubleVal;
                material_view.IsValidate = numHave >= material_view.NumRequest;
            }
        }
    }

    /// <summary>
    /// Sets or clears the base hero. A new base moves the screen to the material tab, and clearing
    /// it returns from the material tab to the base tab.
    /// </summary>
    public override void OnSetBaseHero(StrengthenCommonViewModel viewModel, HeroIconViewModel arg)
    {
        base.OnSetBaseHero(viewModel, arg);
        var mainViewModel = (HeroOverLimitNewViewModel)viewModel;

        if (arg != null)
        {
            mainViewModel.BaseHero = arg;

            // Clicking the base slot goes to OnResetBaseHero, which clears the base.
            mainViewModel.BaseHero.OnClickHeroIcon.Subscribe(command => { mainViewModel.ExecuteOnResetBaseHero(command.Sender as HeroIconViewModel); });

            mainViewModel.BaseHero.IconStatus = HeroIconStatusType.Normal;

            mainViewModel.SuccessRate = 100;

            if (Service<TutorialService>.Instance.IsTutorialOverlimit())
            {
                // In the tutorial the switch to the material tab is put off by one frame and run
                // on the main thread.
                Observable.TimerFrame(1)
                    .ObserveOnMainThread()
                    .Subscribe(x =>
                    {
                        mainViewModel.ExecuteOnMaterialTab();
                    })
                    ;
            }
            else
            {
                mainViewModel.ExecuteOnMaterialTab();
            }
        }
        else
        {
            mainViewModel.Price = 0;
            mainViewModel.BaseHero = null;
            if (mainViewModel.CurrentTab == MenuTabType.MaterialTab)
            {
                mainViewModel.ExecuteOnBaseTab();
            }
        }

        // The material is cleared after every base change, which also sets Price to 0, so a
        // material chosen for the old base never carries over.
        mainViewModel.ExecuteOnAddMaterial(null);
    }
    public override void OnChangBoxDescription(StrengthenCommonViewModel viewModel, string arg)
    {
        base.OnChangBoxDescription(viewModel, arg);
        var mainViewModel = (HeroOverLimitNewViewModel)viewModel;
        if (mainViewModel.HeroBox != null)
        {
            // The description is forwarded only when a box is attached.
            mainViewModel.HeroBox.BoxDescription = arg;
        }
    }

    public override void OnLoadBaseAnimation(StrengthenCommonViewModel viewModel, HeroAnimationViewModel arg)
    {
        base.OnLoadBaseAnimation(viewModel, arg);
        // Nothing to do
    }

    public override void OnLoadMaterialAnimationHandler(OnLoadMaterialAnimationCommand command)
    {
        base.OnLoadMaterialAnimationHandler(command);
        // Nothing to do.
    }

    /// <summary>
    /// The base slot's click handler ends here. The hero Id is compared, and then the slot instance
    /// itself is passed, so OnSelectBaseHero finds BaseHero equal to heroIcon and clears the base.
    /// The slot's status is Normal, so the Selected branch is not taken.
    /// </summary>
    public override void OnResetBaseHero(StrengthenCommonViewModel viewModel, HeroIconViewModel arg)
    {
        base.OnResetBaseHero(viewModel, arg);
        var mainViewModel = (HeroOverLimitNewViewModel)viewModel;

        if (arg.Hero == null || mainViewModel.BaseHero == null)
            return;

        if (arg.Hero.Id == mainViewModel.BaseHero.Hero.Id)
        {
            OnSelectBaseHero(mainViewModel, mainViewModel.BaseHero);
        }
    }

    public override void OnResetMaterialHero(StrengthenCommonViewModel viewModel, HeroIconViewModel arg)
    {
        base.OnResetMaterialHero(viewModel, arg);
        var mainViewModel = (HeroOverLimitNewViewModel)viewModel;

        // When the clicked icon shares Data with the material slot, the material path is rerun
        // with the slot. Because the slot's status is Normal, it reaches OnSetMaterialHero, which
        // finds the same Data and clears the material.
        if (arg.Data == mainViewModel.MaterialHero.Data)
        {
            OnSelectMaterialHero(mainViewModel, mainViewModel.MaterialHero);
        }
    }
}
