/*
 * Drives an equipment screen that pairs a hero picker box with the chosen hero's equipment slots
 * and a bag of equipment, and it behaves differently by UseCase: EquippedHero for equipping and
 * taking off, Strengthen for levelling or ranking up. Clicking a hero in the box stores a clone of
 * its icon in CurrentHero, then HeroInBagSelect hands that hero to the slots panel.
 * ResetEquippedHero builds the bag and slots child view models when either is missing and wires
 * their commands back to the event handlers here; otherwise it resets them. Choosing a slot
 * filters the bag. Choosing in the bag, or taking off, goes through a confirmation popup to
 * EquipService, whose success callbacks reload the slots, update the bag's IgnoreIds and bump
 * ChangeFlag.
 */
using UniRx;
using System.Collections;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
public partial class EquippedHeroController : EquippedHeroControllerBase {
    /// <summary>
    /// Clicking the hero that is already current does nothing. Otherwise the previous hero's
    /// highlight is cleared on both its data and its icon view model, the clicked icon is marked
    /// Selected, and a Normal-status clone becomes CurrentHero.
    /// </summary>
    public override void OnClickHeroInBox(HeroBoxContainerViewModel viewModel, HeroIconViewModel heroIcon)
    {
        var equippedHeroVM = viewModel as EquippedHeroViewModel;
        if (equippedHeroVM != null)
        {
            // Heroes are matched by reference to their Data object, not by the icon view model, so
            // the clone stored below still counts as the same hero.
            if (equippedHeroVM.CurrentHero != null && equippedHeroVM.CurrentHero.Data == heroIcon.Data)
            {
                return;
            }

            if (equippedHeroVM.CurrentHero != null)
            {
                equippedHeroVM.CurrentHero.Data.IconStatus = HeroIconStatusType.Normal;
                if (equippedHeroVM.CurrentHero.Data.ViewModel != null)
                {
                    equippedHeroVM.CurrentHero.Data.ViewModel.IconStatus = HeroIconStatusType.Normal;
                }
            }
            
            // The box icon and its data keep the Selected status so the highlight stays on the box
            // entry, while the clone shown as CurrentHero is reset to Normal on the next lines.
            heroIcon.IconStatus = HeroIconStatusType.Selected;
            heroIcon.Data.IconStatus = heroIcon.IconStatus;
            equippedHeroVM.CurrentHero = heroIcon.Clone(true);
            equippedHeroVM.CurrentHero.IconStatus = HeroIconStatusType.Normal;
            // Data is assigned explicitly so CurrentHero points at the same data object as the box
            // icon, which the identity checks above rely on.
            equippedHeroVM.CurrentHero.Data = heroIcon.Data;
            
            // Runs HeroInBagSelect below with the real UserHero, which pushes CurrentHero into the
            // slots panel.
            equippedHeroVM.ExecuteHeroInBagSelect(heroIcon.Hero);
        }
    }

    public override void OnInitBoxModel(HeroBoxContainerViewModel viewModel)
    {
        base.OnInitBoxModel(viewModel);
        // Direct cast, so a container of any other type throws here instead of being skipped.
        EquippedHeroViewModel viewModel1 = (EquippedHeroViewModel) viewModel;
        if (viewModel1.HeroBox != null)
        {
            // Sets the New badge on the hero box before the sort filter is rebuilt for the current
            // use case.
            viewModel1.HeroBox.IsShowBadgeNew = true;
            UpdateSortFilter(viewModel1);
        }
    }

    /// <summary>
    /// A null hero clears the slots panel; ResetComponents uses this to deselect. A hero whose
    /// InBagType is Used is ignored.
    /// </summary>
    public override void HeroInBagSelect(EquippedHeroViewModel viewModel, UserHero arg)
    {
        base.HeroInBagSelect(viewModel, arg);
        if (arg != null)
        {
            if (arg.InBagType == HeroInBagType.Used) return;
            EquippedHeroViewModel viewModel1 = viewModel;
            // OnClickHeroInBox stores a new clone on every real change, so this reference check
            // sees a different hero. In that case the slot selection and every slot highlight are
            // cleared so they don't carry over to the new hero.
            if (viewModel.HeroEquips.Hero != viewModel1.CurrentHero)
            {
                viewModel.HeroEquips.CurrentEquip = null;
                foreach (EquipInHeroViewModel each in viewModel.HeroEquips.Equips)
                {
                    each.IsSelect = false;
                }
            }
            
            viewModel.HeroEquips.Hero = viewModel1.CurrentHero;
            // Asks the hero icon to initialise itself now that it sits in the slots panel.
            viewModel.HeroEquips.Hero.ExecuteOnInitHeroIcon();
            
            arg.InBagType = HeroInBagType.Selected;
        }
        else
        {
            viewModel.HeroEquips.Hero = null;
        }
    }

    public override void OnLoadHeroComplete(HeroBoxContainerViewModel viewModel)
    {
        base.OnLoadHeroComplete(viewModel);
        var equippedHeroViewModel = viewModel as EquippedHeroViewModel;
        if (equippedHeroViewModel.UseCase == BagOfEquipUseCase.Strengthen)
        {
            // Strengthen uses its own empty-box text because UpdateSortFilter limits that box to
            // heroes with equipment.
            viewModel.HeroBox.EmptyDescription = Localize.Get("HeroBox_EmptyInEquip");
        }
        else
        {
            viewModel.HeroBox.EmptyDescription = Localize.Get("HeroBox_Empty");
        }
        // Redraws the hero box after its empty text is set.
        viewModel.HeroBox.ExecuteOnRefreshHero();
    }

    /// <summary>
    /// Logs the analytics screen name for the use case; any other use case logs nothing. It then
    /// creates the child view models if either is missing, or resets the existing ones.
    /// </summary>
    public override void ResetEquippedHero(EquippedHeroViewModel viewModel)
    {
        base.ResetEquippedHero(viewModel);
        switch (viewModel.UseCase)
        {
            case BagOfEquipUseCase.EquippedHero:
                GoogleAnalyticHelper.Instance.LogScreen("Equipped_Hero");
                break;
            case BagOfEquipUseCase.Strengthen:
                GoogleAnalyticHelper.Instance.LogScreen("Equip_Strengthen");
                break;
        }
        if (viewModel.BagOfEquip == null || viewModel.HeroEquips == null)
        {
            // Subscribing with empty handlers only starts the coroutine; nothing is done with its
            // completion.
            Observable.FromCoroutine(() => LoadComponents(viewModel), false).Subscribe(_ => { }, () => { });
        }
        else
        {
            ResetComponents(viewModel);
        }
    }

    #region Function

    /// <summary>
    /// Every step runs synchronously before the single yield, between the opening and closing of
    /// the waiting popup. The bag starts with a filter that excludes equipment in use. Its
    /// selection command is routed to OnSelectEquipInBag, the slot selection to
    /// OnSelectEquipInHero, and the take-off command to OnActionWithEquipInHero, each with this
    /// screen's view model captured.
    /// </summary>
    IEnumerator LoadComponents(EquippedHeroViewModel viewModel)
    {
        Publish(new OpenWaitingPopupCommand());
        
        BagOfEquipViewModel bagOfEquip = this.CreateViewModel<BagOfEquipViewModel>();
        EquipSelectCondition condition = EquipSelectCondition.All();
        condition.InUse = false;
        bagOfEquip.SelectCondition = condition;
        bagOfEquip.UseCase = viewModel.UseCase;
        bagOfEquip.SelectEquipInBag.Subscribe(command => OnSelectEquipInBag(viewModel, command.Argument));
        viewModel.BagOfEquip = bagOfEquip;
        // Loading happens after the bag is attached so later handlers that read
        // viewModel.BagOfEquip see the same instance.
        viewModel.BagOfEquip.ExecuteLoadEquipBag();

        HeroEquipsViewModel heroEquips = this.CreateViewModel<HeroEquipsViewModel>();
        heroEquips.EquippedHero = viewModel;
        heroEquips.UseCase = viewModel.UseCase;
        heroEquips.SelectEquipInHeroEquips.Subscribe(command => OnSelectEquipInHero(viewModel, command.Argument));
        heroEquips.TakeOffEquipOfHero.Subscribe(command => OnActionWithEquipInHero(viewModel));
        viewModel.HeroEquips = heroEquips;

        Publish(new CloseWaitingPopupCommand());
        
        yield return null;
    }

    /// <summary>
    /// Clears the hero box filter, then for Strengthen shows only heroes that have equipment; in
    /// every other use case HasEquip is set to false.
    /// </summary>
    void UpdateSortFilter(EquippedHeroViewModel viewModel)
    {
        HeroSortFilter condition = viewModel.HeroBox.SortFilter;
        condition.OnResetCondition();
        
        if (viewModel.UseCase == BagOfEquipUseCase.Strengthen)
        {
            condition.HasEquip = true;
        }
        else
        {
            condition.HasEquip = false;
        }
    }    
    
    /// <summary>
    /// Shows the slots panel and hides the bag. It clears the slot selection, then gives the bag a
    /// new all-items filter, which drops any IgnoreIds and type limits set earlier. Then it reloads
    /// the bag, reapplies the hero filter and finally deselects the hero.
    /// </summary>
    void ResetComponents(EquippedHeroViewModel viewModel)
    {
        HeroEquipsViewModel heroEquips = viewModel.HeroEquips;
        BagOfEquipViewModel bagOfEquip = viewModel.BagOfEquip;
        if (heroEquips != null)
        {
            heroEquips.Visible = true;
            heroEquips.UseCase = viewModel.UseCase;
            heroEquips.ExecuteSelectEquipInHeroEquips(null);
        }
        if (bagOfEquip != null)
        {
            bagOfEquip.Visible = false;
            bagOfEquip.UseCase = viewModel.UseCase;
            EquipSelectCondition condition = EquipSelectCondition.All();
            condition.InUse = false;
            bagOfEquip.SelectCondition = condition;
            viewModel.BagOfEquip.ExecuteLoadEquipBag();
        }
        if (viewModel.HeroBox != null)
        {
            UpdateSortFilter(viewModel);    
        }
        viewModel.ExecuteHeroInBagSelect(null);
    }
    
    /// <summary>
    /// Selects slot 0 if the slots panel exists and has any slots.
    /// </summary>
    void SelectFirstSlot(EquippedHeroViewModel viewModel)
    {
        if (viewModel.HeroEquips != null && viewModel.HeroEquips.Equips.Count > 0)
        {
            EquipInHeroViewModel first = viewModel.HeroEquips.Equips[0];
            if (first != null)
            {
                first.ExecuteSelectEquip();
            }
        }
    }
    
    /// <summary>
    /// Refreshes both the bag and the slots; it is the Yes callback of the rank-up popup in
    /// DoStrengthenEquip. Both children must already exist.
    /// </summary>
    public void ReloadAfterRankUp(EquippedHeroViewModel viewModel)
    {
        viewModel.BagOfEquip.ExecuteLoadEquipBag();
        viewModel.HeroEquips.ExecuteLoadEquipHero();
    }
    
    #endregion

    #region Event

    /// <summary>
    /// Needs a hero in the slots panel and only logs a warning otherwise. The bag's compare target
    /// is the slot's equipment only in EquippedHero and when a slot is chosen; otherwise it is
    /// cleared.
    /// </summary>
    void OnSelectEquipInHero(EquippedHeroViewModel viewModel, EquipInHeroViewModel arg)
    {
        if (viewModel.HeroEquips == null || viewModel.HeroEquips.Hero == null || viewModel.HeroEquips.Hero.Hero == null)
        {
            UnityEngine.Debug.LogWarning("Something went wrong");
            return;
        }

        if (arg != null && viewModel.UseCase == BagOfEquipUseCase.EquippedHero)
        {
            viewModel.BagOfEquip.ExecuteSetEquipToCompare(arg.UserEquip);
        }
        else
        {
            viewModel.BagOfEquip.ExecuteSetEquipToCompare(null);
        }

        if (arg != null)
        {
            if (viewModel.UseCase == BagOfEquipUseCase.EquippedHero)
            {
                // The existing condition object is edited in place, so IgnoreIds from earlier
                // equips are kept while the type list is replaced.
                EquipSelectCondition condition = viewModel.BagOfEquip.SelectCondition;
                condition.InUse = false;
                condition.Types = new List<EquipType>();

                UserHero hero = viewModel.HeroEquips.Hero.Hero;
                // A weapon slot shows MWeapon items for heroes whose master SubType is Magic and
                // PWeapon items for all others; every other slot shows Armor. For example, a Magic
                // hero picking a weapon slot sees only MWeapon equipment.
                if (arg.TypeEquip == EquipSlotType.Weapon)
                {
                    if (hero.Master.SubType == HeroSubType.Magic)
                    {
                        condition.Types.Add(EquipType.MWeapon);
                    }
                    else
                    {
                        condition.Types.Add(EquipType.PWeapon);
                    }
                }
                else
                {
                    condition.Types.Add(EquipType.Armor);
                }

                viewModel.BagOfEquip.SelectCondition = condition;
                viewModel.BagOfEquip.ExecuteRunFilterCondition();
            }

            // A locked slot hides the whole bag behind a localized message. An open slot shows the
            // bag, and if the filter leaves nothing visible it sets an empty-list text that
            // depends on the use case.
            if (arg.SlotType == EquipInHeroType.Lock)
            {
                viewModel.BagOfEquip.ExecuteHideAllEquipInBag(Localize.Get("EQUIP_IN_LOCK"));
            }
            else
            {
                viewModel.BagOfEquip.ExecuteShowAllEquipInBag();
                if (viewModel.BagOfEquip.VisibleEquipCount <= 0)
                {
                    if (viewModel.UseCase == BagOfEquipUseCase.EquippedHero)
                    {
                        viewModel.BagOfEquip.Description = Localize.Get("EquippedHero_EmptyEquipList");
                    }
                    else
                    {
                        viewModel.BagOfEquip.Description = Localize.Get("EquippedHero_EmptyEquipListStrengthen");
                    }
                }
            }
            if (viewModel.UseCase == BagOfEquipUseCase.EquippedHero)
            {
                viewModel.ExecuteShowTabEquip(true);
            }
        }
    }

    /// <summary>
    /// Runs the slots panel's take-off button. The chosen slot must exist, hold equipment and not
    /// be locked, and each failed check shows its own alert. After that, EquippedHero asks to take
    /// the item off and Strengthen opens levelling or ranking for it.
    /// </summary>
    void OnActionWithEquipInHero(EquippedHeroViewModel viewModel)
    {
        if (viewModel.HeroEquips.CurrentEquip == null)
        {
            Publish(new OpenAlertPopupCommand
            {
                Content = Localize.Get("PleaseChooseEquip")
            });
            return;
        }

        EquipInHeroViewModel equip = viewModel.HeroEquips.CurrentEquip;
        if (equip.UserEquip == null)
        {
            Publish(new OpenAlertPopupCommand
            {
                Content = Localize.Get("PleaseChooseEquipInHero")
            });
            return;
        }

        if (equip.SlotType == EquipInHeroType.Lock)
        {
            Publish(new OpenAlertPopupCommand
            {
                Content = Localize.Get("EquipIsInLock")
            });
            return;
        }
        
        switch (viewModel.UseCase)
        {
            case BagOfEquipUseCase.EquippedHero:
                CheckToTakeOffEquip(viewModel);
                break;  
            case BagOfEquipUseCase.Strengthen:
                DoStrengthenEquip(viewModel, equip);
                break;      
        }
    }

    /// <summary>
    /// Routes a bag selection by use case: equip it onto the chosen slot, or strengthen the bag
    /// item directly.
    /// </summary>
    void OnSelectEquipInBag(EquippedHeroViewModel viewModel, EquipViewModel arg)
    {
        switch (viewModel.UseCase)
        {
            case BagOfEquipUseCase.EquippedHero:
                CheckToReplaceEquip(viewModel, arg);
                break;     
            case BagOfEquipUseCase.Strengthen:
                DoStrengthenEquip(viewModel, arg);
                break;     
        }
    }
    
    /// <summary>
    /// Needs a hero and a chosen slot that is not locked. If the slot already holds equipment,
    /// confirming first takes the old item off and only then, from the take-off success callback,
    /// equips the new item into the same slot. An empty slot is equipped directly after
    /// confirmation.
    /// </summary>
    void CheckToReplaceEquip(EquippedHeroViewModel viewModel, EquipViewModel arg)
    {
        if (viewModel.HeroEquips.Hero == null || viewModel.HeroEquips.Hero.Hero == null)
        {
            Publish(new OpenAlertPopupCommand
            {
                Content = Localize.Get("PleaseChooseHero")
            });
            return;
        }

        if (viewModel.HeroEquips.CurrentEquip == null)
        {
            Publish(new OpenAlertPopupCommand
            {
                Content = Localize.Get("PleaseChooseEquip")
            });
            return;
        }

        EquipInHeroViewModel currentEquip = viewModel.HeroEquips.CurrentEquip;
        if (currentEquip.SlotType == EquipInHeroType.Lock)
        {
            Publish(new OpenAlertPopupCommand
            {
                Content = Localize.Get("EquipIsInLock")
            });
            return;
        }
        if (currentEquip.SlotType == EquipInHeroType.Equipped)
        {
            ShowPopupNormal(viewModel,
                Localize.Get("EQUIP_EQUIP"), string.Empty,
                Localize.Get("EQUIP_CONFIRM_ADD"),
                Localize.Get("EQUIP_EQUIP"), Localize.Get("NO_BUTTON"),
                BagOfEquipUseCase.EquippedHero, viewModel, arg,
                o =>
                {
                    RunTakeOffEquip(viewModel, currentEquip, 0, () => { RunEquipToHero(viewModel, arg, currentEquip.Slot); });
                },
                o => { });
        }
        else
        {
            ShowPopupNormal(viewModel,
                Localize.Get("EQUIP_EQUIP"), string.Empty,
                Localize.Get("EQUIP_CONFIRM_ADD"),
                Localize.Get("EQUIP_EQUIP"), Localize.Get("NO_BUTTON"),
                BagOfEquipUseCase.EquippedHero, viewModel, arg,
                o => { RunEquipToHero(viewModel, arg, currentEquip.Slot); },
                o => { });
        }
    }

    /// <summary>
    /// Opens the take-off confirmation for the chosen slot with a topaz value of 0 and no follow-up
    /// action.
    /// </summary>
    void CheckToTakeOffEquip(EquippedHeroViewModel viewModel)
    {
        EquipInHeroViewModel equip = viewModel.HeroEquips.CurrentEquip;
        ShowPopupConfirmTakeOff(viewModel, equip, 0, () => { });
    }

    /// <summary>
    /// Does nothing if no slot is chosen. On success it reloads the slots, adds the equipped item's
    /// Id to the bag's IgnoreIds so the item leaves the bag, re-filters and bumps ChangeFlag. The
    /// failure callback is empty, so an error code leaves the view as it was.
    /// </summary>
    void RunEquipToHero(EquippedHeroViewModel viewModel, EquipViewModel equip, int slot)
    {
        if (viewModel.HeroEquips.CurrentEquip != null)
        {
            UserHero hero = viewModel.HeroEquips.Hero.Hero;
            UserEquip eqp = equip.UserEquip;
            Service<EquipService>.Instance.RunEquipToHero(hero, eqp, slot, () =>
            {
                viewModel.HeroEquips.ExecuteLoadEquipHero();
                EquipSelectCondition condition = viewModel.BagOfEquip.SelectCondition;
                condition.IgnoreIds.Add(equip.UserEquip.Id.ToString());
                viewModel.BagOfEquip.ExecuteRunFilterCondition();
                
                viewModel.HeroEquips.ChangeFlag++;
            },
            code =>
            {
            });
        }
    }

    /// <summary>
    /// Mirrors RunEquipToHero. On success it reloads the slots, removes the item's Id from
    /// IgnoreIds so the item shows in the bag again, and re-filters. Then it runs callbackYes (for
    /// a replacement, the follow-up equip) before ChangeFlag is bumped.
    /// </summary>
    void RunTakeOffEquip(EquippedHeroViewModel viewModel, EquipInHeroViewModel equip, int topaz, System.Action callbackYes)
    {
        UserMoney money = Service<UserMoneyService>.Instance.GetUserMoney();

        UserHero hero = viewModel.HeroEquips.Hero.Hero;
        Service<EquipService>.Instance.RunTakeOffEquip(hero, equip.UserEquip, () =>
        {
            viewModel.HeroEquips.ExecuteLoadEquipHero();
            EquipSelectCondition condition = viewModel.BagOfEquip.SelectCondition;
            condition.IgnoreIds.Remove(equip.UserEquip.Id.ToString());
            viewModel.BagOfEquip.ExecuteRunFilterCondition();

            if (callbackYes != null)
            {
                callbackYes.Invoke();
            }
            
            viewModel.HeroEquips.ChangeFlag++;
        },
        code =>
        {
        });
    }

    /// <summary>
    /// Confirming runs RunTakeOffEquip with the given topaz and follow-up; declining does nothing.
    /// </summary>
    void ShowPopupConfirmTakeOff(EquippedHeroViewModel viewModel, EquipInHeroViewModel equipInHero, int topaz, System.Action callbackYes)
    {
        ShowPopupNormal(viewModel,
            Localize.Get("EQUIP_TAKEOFF_TITLE"),  string.Empty,
            Localize.Get("EQUIP_TAKEOFF_SPECIAL"),
            Localize.Get("EQUIP_TAKEOFF_BUTTON"), Localize.Get("NO_BUTTON"),
            BagOfEquipUseCase.EquippedHero, viewModel, equipInHero,
            o => { RunTakeOffEquip(viewModel, equipInHero, topaz, callbackYes); },
            o => { });
    }

    /// <summary>
    /// Opens the shared equipment confirm popup with the view "PopupEquipConfirmEquippedHero". Once
    /// its view model exists, the popup gets a new EquipViewModel holding the same UserEquip as a
    /// one-item list, along with the texts and both callbacks. A popup of any other type gets no
    /// parameters.
    /// </summary>
    private void ShowPopupNormal(EquippedHeroViewModel viewModel, string title, string msgcenter, string msgbottom, string yes, string no, BagOfEquipUseCase useCase, ViewModel parent, EquipViewModel equip, System.Action<object> callbackYes, System.Action<object> callbackNo) {
        Publish(new OpenPopupCommand {
            ContentType = typeof(PopupEquipConfirmViewModel),
            ContentViewName = "PopupEquipConfirmEquippedHero",
            OnCreatedViewModel = vm =>
            {
                var normal = vm as PopupEquipConfirmViewModel;
                if (normal != null)
                {
                    EquipViewModel equipVm = this.CreateViewModel<EquipViewModel>();
                    equipVm.UserEquip = equip.UserEquip;
                    
                    normal.PassParam(title, msgcenter, msgbottom, yes, no, useCase, parent, new List<EquipViewModel> { equipVm }, callbackYes, callbackNo);
                }
            }
        });
    }

    void DoStrengthenEquip(EquippedHeroViewModel viewModel, EquipViewModel equip)
    {
        // Only slot items are checked here: the slot must be Equipped and hold equipment. Bag
        // items skip this check.
        if (equip is EquipInHeroViewModel)
        {
            EquipInHeroViewModel equipInHeroVm = equip as EquipInHeroViewModel;
            if (equipInHeroVm.SlotType != EquipInHeroType.Equipped || equipInHeroVm.UserEquip == null)
            {
                Publish(new OpenAlertPopupCommand
                {
                    Content = Localize.Get("PleaseChooseValidEquip")
                });
                return;
            }
        }
        
        // Below MAX_EQUIP_LEVEL the level-up screen opens. At max level with a rarity below Six,
        // the rank-up popup opens and its Yes reloads the bag and slots. At max level and rank
        // nothing happens. For example, a max-level item of rarity Five goes to rank-up.
        bool isMaxLevel = equip.UserEquip.Level >= GameDefine.MAX_EQUIP_LEVEL;
        bool isMaxRank = equip.UserEquip.Master.Rarity.ToInt() >= RarityType.Six.ToInt();
        if (!isMaxLevel)     
        {
            Publish(new OpenScreenCommand
            {
                ContentType = typeof(EquipLevelUpViewModel),
                OnCreatedViewModel = vm =>
                {
                    EquipLevelUpViewModel equipOpen = vm as EquipLevelUpViewModel;
                    if (equipOpen != null)
                    {
                        // Each target screen gets its own EquipViewModel built from the same
                        // UserEquip and loaded before it is assigned as BaseEquip.
                        EquipViewModel equipVm = this.CreateViewModel<EquipViewModel>();
                        equipVm.UserEquip = equip.UserEquip;
                        equipVm.ExecuteLoadEquip();
                        equipOpen.BaseEquip = equipVm;
                    }
                }
            });
        }
        else if (!isMaxRank) 
        {
            Publish(new OpenPopupCommand
            {
                ContentType = typeof(EquipRankUpViewModel),
                OnCreatedViewModel = vm =>
                {
                    EquipRankUpViewModel equipOpen = vm as EquipRankUpViewModel;
                    if (equipOpen != null)
                    {
                        EquipViewModel equipVm = this.CreateViewModel<EquipViewModel>();
                        equipVm.UserEquip = equip.UserEquip;
                        equipVm.ExecuteLoadEquip();
                        equipOpen.BaseEquip = equipVm;

                        equipOpen.CallbackYes = () => { ReloadAfterRankUp(viewModel); };
                        equipOpen.CallbackNo = null;
                    }
                }
            });            
        }
    }
    
    #endregion
    
}
