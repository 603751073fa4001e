/*
 * Runs the hero rank-up screen. It attaches a shared hero box to the screen and loads either the
 * player's heroes or two tutorial heroes into it, and it lets the player pick one base hero.
 * Picking a base hero builds the material rows and the price from the hero's material pattern.
 * Pressing rank up runs the rank-up logic in UserStrengthenService and, on success, opens a
 * confirm popup that carries the screen view model and the result. Confirming saves the result and
 * opens the strengthen result screen. BaseHero, HolyWaterList and Price on the screen view model
 * hold the selection, and OnSetBaseHero sets or clears them together.
 */
using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;

/// <summary>
/// Hero rank up controller of this screen.
/// </summary>
public class HeroRankUpNewController : HeroRankUpNewControllerBase
{
    public override void InitializeHeroRankUpNew(HeroRankUpNewViewModel viewModel)
    {
        base.InitializeHeroRankUpNew(viewModel);
    }

    /// <summary>
    /// Method raised when model is changed.
    /// </summary>
    public override void InitModel(StrengthenCommonViewModel viewModel)
    {
        // Everything below dereferences mainViewModel without a check, so the view model passed in
        // has to be a HeroRankUpNewViewModel.
        var mainViewModel = viewModel as HeroRankUpNewViewModel;

        // The preloaded hero box is reused when the layer manager has one; a new box is created
        // only when there is neither a preloaded box nor a HeroBox already on the view model.
        var heroBoxVm = LayerManagerViewModel.GetCommonViewModel(PreloadScreenEnum.HeroBoxViewModel) as HeroBoxViewModel;
        if (heroBoxVm == null && viewModel.HeroBox == null) heroBoxVm = this.CreateViewModel<HeroBoxViewModel>();
        // The two bindings and the refresh callback are set only when IsDifferenceParent returns
        // true for this view model.
        if (heroBoxVm != null && heroBoxVm.IsDifferenceParent(viewModel))
        {
            heroBoxVm.ExecuteAttachBinding(viewModel);
            // The box hands back the common view model type, so the callbacks cast it back to the
            // rank-up view model before routing to the handlers below.
            heroBoxVm.BindingLoadHeroComplete(mainViewModel, model => this.OnLoadHeroComplete((HeroRankUpNewViewModel) model));
            heroBoxVm.BindingClickHeroInBox(mainViewModel, (model, icon) => this.OnClickHeroInBox((HeroRankUpNewViewModel) model, icon));
            // After the box reloads its data, the icon of the currently chosen base hero is
            // rebuilt so that it matches.
            heroBoxVm.CallbackRefreshData = () =>
            {
                if (viewModel.BaseHero != null)
                {
                    viewModel.BaseHero.ExecuteOnInitHeroIcon();
                }
            };
        }

        base.InitModel(viewModel);
        // The selection is reset after the base init, so every InitModel starts with no base hero,
        // no material rows and a price of 0.
        viewModel.BaseHero = null;
        mainViewModel.HolyWaterList.Clear();
        mainViewModel.Price = 0;

        // During the rank-up tutorial, the box shows a custom list of two heroes built from the
        // tutorial setting, passing 1L and 2L, with the sort filter reset. Otherwise it loads the
        // player's own heroes.
        if (Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.RankUp))
        {
            List<UserHero> customList = mainViewModel.HeroBox.CustomHeroList = new List<UserHero>();
            mainViewModel.HeroBox.SortFilter.ResetSortFilter();

            MasterSettingTutorial setting = Service<TutorialService>.Instance.GetSetting();
            customList.Add(Service<TutorialService>.Instance.CreateHeroRankUp(setting.RankUpHero1, 1L));
            customList.Add(Service<TutorialService>.Instance.CreateHeroRankUp(setting.RankUpHero2, 2L));
            mainViewModel.HeroBox.ExecuteOnLoadHeroFromList();
        }
        else
        {
            mainViewModel.HeroBox.ExecuteOnLoadHero();
        }

        // The filter conditions are reset and then narrowed with CanRankUp, in both the tutorial
        // and the normal case.
        var sortFilter = viewModel.HeroBox.SortFilter;
        sortFilter.OnResetCondition();
        sortFilter.CanRankUp = true;

        // The localized text goes through the execute command, which ends in OnChangBoxDescription
        // below and is copied onto the hero box there.
        mainViewModel.ExecuteOnChangBoxDescription(Localize.Get("SPECT_RANKUP_TAB"));

        // This waiting popup is closed in OnLoadHeroComplete, once the box reports that its heroes
        // have loaded.
        uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());
    }

    public override void OnChangBoxDescription(StrengthenCommonViewModel viewModel, string arg)
    {
        base.OnChangBoxDescription(viewModel, arg);

        var mainViewModel = viewModel as HeroRankUpNewViewModel;

        // The hero box may not be set yet, so the description is copied only when it exists.
        if (mainViewModel.HeroBox != null)
        {
            mainViewModel.HeroBox.BoxDescription = arg;
        }
    }

    /// <summary>
    /// Rank up character.
    /// </summary>
    public override void OnRankUp(HeroRankUpNewViewModel viewModel)
    {
        base.OnRankUp(viewModel);

        // The checks run in this order: a base hero must be chosen, the material list must be
        // non-empty, and only then is the service logic run; each failure shows its own retry
        // popup.
        if (viewModel.BaseHero != null)
        {
            if (viewModel.HolyWaterList.Count > 0)
            {
                // The service receives a snapshot of the material rows (ToList) and the price
                // truncated to int.
                UserStrengthenService.RankUpBLResult result = Service<UserStrengthenService>.Instance.OnProcessRankUpLogic(viewModel.BaseHero.Hero, viewModel.HolyWaterList.ToList(), (int) viewModel.Price);
                if (result.result == 0)
                {
                    // A single popup view model is created once and reused, so each press
                    // overwrites its parameters; the material list is cleared before AddRange so
                    // that rows from an earlier press do not remain.
                    if (viewModel.PopupConfirm == null)
                    {
                        viewModel.PopupConfirm = this.CreateViewModel<PopupConfirmRankUpViewModel>();
                    }

                    // Two fresh animation view models show the hero as it is now (OldUserHero) and
                    // as it will be after rank up (NewUserHero).
                    var oldHeroAnim = this.CreateViewModel<HeroAnimationViewModel>();
                    var newHeroAnim = this.CreateViewModel<HeroAnimationViewModel>();

                    oldHeroAnim.Hero = result.OldUserHero;
                    newHeroAnim.Hero = result.NewUserHero;

                    viewModel.PopupConfirm.PriceParam = viewModel.Price;
                    viewModel.PopupConfirm.HolyWaterListParam.Clear();
                    viewModel.PopupConfirm.HolyWaterListParam.AddRange(viewModel.HolyWaterList);
                    viewModel.PopupConfirm.OldHeroAnimParam = oldHeroAnim;
                    viewModel.PopupConfirm.NewHeroAnimParam = newHeroAnim;

                    viewModel.PopupConfirm.OnConfirmCallBack = this.OnConfirmCallback;
                    // OnConfirmCallback reads the result from index 1, so the order of viewModel
                    // and result in this array must stay as it is.
                    viewModel.PopupConfirm.ObjParam = new object[] {viewModel, result};

                    uFrameKernel.Instance.Publish(new OpenPopupCommand
                    {
                        ContentModel = viewModel.PopupConfirm
                    });
                }
                else if (result.errorCode == 101)
                {
                    // Error code 101 goes to the gold shortage prompt from the shop service; any
                    // other failure shows the service's own error message.
                    Service<ShopService>.Instance.ShowLackOfMoney(CurrencyType.Gold);
                }
                else
                {
                    uFrameKernel.Instance.Publish(new OpenRetryPopupCommand
                    {
                        Content = result.errorMessage
                    });
                }
            }
            else
            {
                uFrameKernel.Instance.Publish(new OpenRetryPopupCommand
                {
                    Content = Localize.Get("MATERIAL_INVALID")
                });
            }
        }
        else
        {
            uFrameKernel.Instance.Publish(new OpenRetryPopupCommand
            {
                Content = Localize.Get("SELECT_BASE_HERO")
            });
        }
    }

    /// <summary>
    /// Callback of confirm popup
    /// </summary>
    private void OnConfirmCallback(object[] obj)
    {
        // The array is the ObjParam filled in OnRankUp, so index 1 holds the rank-up result.
        var result = (UserStrengthenService.RankUpBLResult) obj[1];

        if (result.result == 0)
        {
            // The result screen is published right after OnSaveRankUpResult is called, not from
            // its completion callback.
            Service<UserStrengthenService>.Instance.OnSaveRankUpResult(result, () =>
            {
            });

            uFrameKernel.Instance.Publish(new OpenScreenCommand
            {
                ContentType = typeof (StrengThenViewModel),
                OnCreatedViewModel = (vm) =>
                {
                    // The result screen is switched to CharRankUp mode and given the same result
                    // that was shown in the confirm popup.
                    var viewModelTemp = vm as StrengThenViewModel;
                    if (viewModelTemp != null)
                    {
                        viewModelTemp.StrengThenType = StrengThenType.CharRankUp;
                        viewModelTemp.ResultRankUpBl = result;
                    }
                },
                DestroyWhenClose = true,
                AllowBack = false
            });
        }
    }

    /// <summary>
    /// When box have completed hero loading.
    /// </summary>
    private void OnLoadHeroComplete(HeroRankUpNewViewModel viewModel)
    {
        // The box is refreshed and its default hero selected before the waiting popup opened in
        // InitModel is closed.
        viewModel.HeroBox.ExecuteOnRefreshHero();
        viewModel.HeroBox.ExecuteOnSelectDefaultHero();

        uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());

        // The no-hero warning is skipped during the tutorial, because the box then holds the
        // custom tutorial list.
        if (viewModel.HeroBox.IsListEmpty && !Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.RankUp))
        {
            uFrameKernel.Instance.Publish(new OpenRetryPopupCommand
            {
                Content = Localize.Get("HAS_NOT_HERO_TO_RANKUP")
            });
        }
    }

    /// <summary>
    /// 当用户选中框中的武将icon.
    /// </summary>
    private void OnClickHeroInBox(HeroRankUpNewViewModel viewModel, HeroIconViewModel heroIcon)
    {
        // A tap on an icon that is already selected acts as a toggle: the icon and its shared data
        // go back to Normal, and the base hero is cleared.
        if (heroIcon.IconStatus == HeroIconStatusType.Selected)
        {
            heroIcon.IconStatus = HeroIconStatusType.Normal;
            heroIcon.Data.IconStatus = heroIcon.IconStatus;

            viewModel.ExecuteOnSetBaseHero(null);
        }
        else
        {
            //未选则先把原选中的取消
            if (viewModel.BaseHero != null)
            {
                // The previous base hero's shared data, and the box view model bound to it if
                // there is one, are set back to Normal so the old entry no longer looks selected.
                viewModel.BaseHero.Data.IconStatus = HeroIconStatusType.Normal;

                if (viewModel.BaseHero.Data.ViewModel != null)
                {
                    viewModel.BaseHero.Data.ViewModel.IconStatus = HeroIconStatusType.Normal;
                }

                // This compares references. BaseHero is the clone made below, so the branch is
                // taken when the base hero itself is passed in, as OnResetBaseHero does; that tap
                // only clears the base hero.
                if (viewModel.BaseHero == heroIcon)
                {
                    viewModel.ExecuteOnSetBaseHero(null);
                    return;
                }

                // The old base hero is cleared before the new one is set, so OnSetBaseHero(null)
                // empties the materials and zeroes the price before they are rebuilt.
                viewModel.ExecuteOnSetBaseHero(null);
            }

            //再设置新选中
            heroIcon.IconStatus = HeroIconStatusType.Selected;
            heroIcon.Data.IconStatus = heroIcon.IconStatus;

            // The base hero is a clone of the box icon that shares the same Data object, so status
            // written through Data reaches the box entry, while the clone gets its own
            // subscription and status.
            var newHero = heroIcon.Clone<HeroIconViewModel>(true);
            newHero.Data = heroIcon.Data;
            viewModel.ExecuteOnSetBaseHero(newHero);
        }
    }

    /// <summary>
    /// 当用户选中框中的武将icon.
    /// </summary>
    public override void OnSetBaseHero(StrengthenCommonViewModel viewModel, HeroIconViewModel arg)
    {
        base.OnSetBaseHero(viewModel, arg);
        var mainViewModel = viewModel as HeroRankUpNewViewModel;

        if (arg != null)
        {
            mainViewModel.BaseHero = arg;

            // A tap on the base hero slot goes through OnResetBaseHero back into OnClickHeroInBox,
            // which deselects it.
            mainViewModel.BaseHero.OnClickHeroIcon.Subscribe(command =>
            {
                mainViewModel.ExecuteOnResetBaseHero(command.Sender as HeroIconViewModel);
            });

            // The clone is shown as Normal, so a later tap on it takes the else branch in
            // OnClickHeroInBox and ends in the reference check there.
            mainViewModel.BaseHero.IconStatus = HeroIconStatusType.Normal;

            // The materials are built only after BaseHero is assigned, because OnInitHolyWater
            // reads BaseHero.Hero.
            mainViewModel.ExecuteOnInitHolyWater();
            mainViewModel.SuccessRate = 100f;
        }
        else
        {
            // Clearing resets everything OnInitHolyWater and the branch above set: the material
            // rows, the price, the success rate and the base hero.
            this.OnClearHolyWater(mainViewModel);
            mainViewModel.Price = 0;
            mainViewModel.SuccessRate = 0;
            mainViewModel.BaseHero = null;
        }
    }

    public override void OnResetBaseHero(StrengthenCommonViewModel viewModel, HeroIconViewModel arg)
    {
        base.OnResetBaseHero(viewModel, arg);
        var mainViewModel = viewModel as HeroRankUpNewViewModel;
        // Nothing happens unless both the tapped icon and the current base hero carry a hero; the
        // Ids are then compared so that only the base hero itself is deselected.
        if (arg.Hero == null || mainViewModel.BaseHero == null)
            return;
        if (arg.Hero.Id == mainViewModel.BaseHero.Hero.Id)
        {
            OnClickHeroInBox(mainViewModel, mainViewModel.BaseHero);
        }
    }

    /// <summary>
    /// 获取圣水
    /// </summary>
    public override void OnInitHolyWater(HeroRankUpNewViewModel viewModel)
    {
        base.OnInitHolyWater(viewModel);

        UserHero hero = viewModel.BaseHero.Hero;
        // The hero's own pattern is used first. A value of 0 falls back to the master patterns of
        // the same hero type, indexed by rarity minus one: a rarity of 3 with four matching
        // patterns picks index 2. With fewer patterns than the rarity, patternId stays 0.
        long patternId = hero.HeroAttr.StrenghthenPattern;
        if (patternId == 0)
        {
            List<MaterialPatternSetting> materialPatterns = Service<MasterHeroStrengthenService>.Instance.MasterHeroStrengthen.MaterialPatterns.Where(x => x.Type == hero.MasterHero.Type).ToList();
            if (materialPatterns.Count >= hero.Rarity.ToInt())
            {
                patternId = materialPatterns[hero.Rarity.ToInt() - 1].Pattern;
            }
        }

        // With no pattern id or no master entry, nothing is built; coming through the click flow,
        // the earlier clear leaves an empty material list and a price of 0.
        if (patternId > 0)
        {
            MasterMaterialPattern materialPattern = DataService<long, MasterData>.Instance.Get<MasterMaterialPattern>(patternId);
            if (materialPattern != null)
            {
                int specialFator = 1;

                if (hero.MasterHero.IsSpecial)
                {
                    // The special factor is clamped to at least 1. For example, a factor of 3 with
                    // a pattern price of 500 gives a price of 1500, and a material needing 2
                    // requests 6.
                    specialFator = Service<MasterHeroStrengthenService>.Instance.MasterHeroStrengthen.SpecialFactor < 1 ? 1 : Service<MasterHeroStrengthenService>.Instance.MasterHeroStrengthen.SpecialFactor;
                }

                viewModel.Price = materialPattern.Price * specialFator;

                // The rows are rebuilt from scratch on every call, in pattern order, and null
                // items are skipped.
                viewModel.HolyWaterList.Clear();

                bool isTutorial = Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.RankUp);

                for (int i = 0; i < materialPattern.MaterialList.Count; i++)
                {
                    CommonItem item = materialPattern.MaterialList[i];
                    if (item == null) continue;

                    int numHave = 0;
                    // The owned quantity is looked up by master id in user data; if the player has
                    // no such material, it stays 0 and Material is null.
                    UserMaterial useMaterial = DataService<long, UserData>.Instance.GetAll<UserMaterial>().FirstOrDefault(x => x.MasterId == item.ItemId);
                    if (useMaterial != null)
                    {
                        numHave = useMaterial.Quantity;
                    }

                    MasterMaterial master = DataService<long, MasterData>.Instance.Get<MasterMaterial>(item.ItemId);

                    MaterialViewModel materialViewModel = this.CreateViewModel<MaterialViewModel>();
                    viewModel.HolyWaterList.Add(materialViewModel);
                    materialViewModel.MasterMaterial = master;
                    materialViewModel.Material = useMaterial;
                    materialViewModel.NumRequest = item.Number * specialFator;
                    // During the tutorial the owned count is set equal to the request, so every
                    // row passes validation whatever the player actually holds.
                    materialViewModel.NumHave = isTutorial ? materialViewModel.NumRequest : numHave;
                    materialViewModel.IsValidate = materialViewModel.NumHave >= materialViewModel.NumRequest;
                }
            }
        }
    }

    private void OnClearHolyWater(HeroRankUpNewViewModel viewModel)
    {
        viewModel.HolyWaterList.Clear();
    }

    /// <summary>
    /// Show rank up information for clients.
    /// </summary>
    public override void OnRankUpInfo(HeroRankUpNewViewModel viewModel)
    {
        base.OnRankUpInfo(viewModel);

        // The popup's base hero is built inside the creation callback as a new animation view
        // model holding the current base hero's hero.
        if (viewModel.BaseHero != null)
        {
            uFrameKernel.Instance.Publish(new OpenPopupCommand
            {
                ContentType = typeof(PopupRankUpInfoViewModel),
                OnCreatedViewModel = (vm) =>
                {
                    var viewModelTemp = vm as PopupRankUpInfoViewModel;

                    var baseHero = this.CreateViewModel<HeroAnimationViewModel>();
                    baseHero.Hero = viewModel.BaseHero.Hero;

                    if (viewModelTemp != null)
                    {
                        viewModelTemp.BaseHero = baseHero;
                    }
                }
            });
        }
        else
        {
            uFrameKernel.Instance.Publish(new OpenRetryPopupCommand
            {
                Content = Localize.Get("SELECT_BASE_HERO")
            });
        }
    }
}
