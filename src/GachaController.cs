/*
 * Static helpers that decide whether a gacha pack may be drawn and route the player when it may
 * not. OnSelectGachaPack locks the event system and runs its checks in order: full box, the
 * group's time window, then currency, which is skipped while the gacha tutorial runs. It then
 * opens the GachaResult screen, passing the pack and the parent view model. CheckFullBox,
 * OnFullHeroBox and OnFullEquipBox offer a sell-or-expand choice when storage is over its slots.
 * CheckVisibelGroup decides whether a gacha group is shown.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class GachaController : GachaControllerBase
{
    public static void OnSelectGachaPack(GachaViewModel viewModel, GachaPackViewModel pack)
    {
        // Every path must unlock the event system again. Early returns unlock at once, the
        // out-of-time path unlocks when the popup is dismissed, and the success path unlocks in
        // AfterShow.
        EventSystemManager.Instance.Lock();
        EventNotifier<TutorialEvent>.Instance.Notify("OnSelectGachaPack");
        UserGacha gacha = pack.UserGacha;
        MasterGacha masterGacha = gacha.Master;

        // When CheckFullBox returns true, it has already opened its own sell-or-expand popup.
        if (CheckFullBox(masterGacha, viewModel))
        {
            EventSystemManager.Instance.Unlock();
            return;
        }
        
        // The window comes from the currently shown group, not from the pack.
        if (!TimeHelper.CheckNowIsInTime(viewModel.CurrentGroup.StartDate, viewModel.CurrentGroup.EndDate))
        {
            SimpleLayer.Instance.NotifyPopup.Show(Localize.Get("GachaOutOfTimeTitle"), Localize.Get("GachaOutOfTimeDes")
                , Localize.Get("OK_BUTTON"), () => 
            {
                if (viewModel.OnRefreshGachaview != null)
                    viewModel.OnRefreshGachaview();
                EventSystemManager.Instance.Unlock();
            });

            return;
        }

        // While the gacha tutorial runs, no currency check is made, so the draw proceeds
        // regardless of balance.
        if (!Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.Gacha))
        {
            GachaRunInfo checkInfo = gacha.GetRunInfo();
            viewModel.IsUseBoughtRuby = masterGacha.IsUseBoughtRuby;
            if (gacha.Master.PayType == CurrencyType.Ruby)
            {
                UserMoney userMoney = Service<UserMoneyService>.Instance.GetUserMoney();
                // The balance is BoughtRuby when the gacha requires bought ruby, and Ruby
                // otherwise. For example, BoughtRuby 50 against a TotalPrice of 100 shows the
                // bought-ruby lack dialog.
                long checkMoney = viewModel.IsUseBoughtRuby ? userMoney.BoughtRuby : userMoney.Ruby;
                if (checkMoney < checkInfo.TotalPrice)
                {
                    if (viewModel.IsUseBoughtRuby)
                    {
                        Service<ShopService>.Instance.ShowLackOfMoney(CurrencyType.BoughtRuby);
                    }
                    else
                    {
                        OnLackOfMoney(masterGacha);
                    }
                    EventSystemManager.Instance.Unlock();
                    return;
                }
            }
            else
            {
                // Any pay type other than Ruby is checked against Honor.
                var userMoney = Service<UserMoneyService>.Instance.GetUserMoney();
                if (userMoney.Honor < checkInfo.TotalPrice)
                {
                    OnLackOfMoney(masterGacha);
                    EventSystemManager.Instance.Unlock();
                    return;
                }
            }
        }

        // The default group selection is reset before the result screen opens.
        GachaViewModel.DefaultGroupSelect = GachaGroupSelect.None;
        // The keys "GachaPack" and "Parent" must match those read in
        // GachaResultController.SetupGachaConfirm.
        ObjectParam param = new ObjectParam { data = new Dictionary<string, object>{ { "GachaPack", pack },{ "Parent", viewModel } } };
        uFrameKernel.Instance.Publish(new OpenScreenCommand()
        {
            ContentType = typeof(GachaResultViewModel),
            BeforeShow = vm =>
            {
                // The pack and parent are handed over in BeforeShow, so the result view model has
                // them before it appears.
                var gachaResult = vm as GachaResultViewModel;
                if (gachaResult != null)
                    gachaResult.ExecuteSetupGachaConfirm(param);
            },
            AfterShow = vm =>
            {
                EventSystemManager.Instance.Unlock();
            },
            DestroyWhenClose = true
        });
    }

    public static void OnLackOfMoney(MasterGacha master)
    {
        Service<ShopService>.Instance.ShowLackOfMoney(master.PayType);
    }

    /// <summary>
    /// The tutorial gacha group is visible only while the gacha tutorial runs. Every other group
    /// needs the current time inside its window and a valid limit.
    /// </summary>
    public static bool CheckVisibelGroup(MasterGachaGroup masterGroup)
    {
        bool isRunningTutorial = Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.Gacha);
        MasterSettingTutorial settingTutorial = Service<TutorialService>.Instance.GetSetting();
        long tutorialGroupId = settingTutorial.GachaGroup;
        if (masterGroup.Id == tutorialGroupId)
            return isRunningTutorial;

        return (TimeHelper.CheckNowIsInTime(masterGroup.StartDate, masterGroup.EndDate) && CheckValidLimitedGachaGroup(masterGroup));
    }

    static bool CheckValidLimitedGachaGroup(MasterGachaGroup master)
    {
        // A limited group needs an existing user record whose LimitedNumber is below the master's.
        // For example, master 3 with user 2 is valid, while user 3 or no record is not.
        if( master.Limited )
        {
            UserGachaGroup userGroup = Service<GachaService>.Instance.GetUserGachaGroup( master.Id );
            if (userGroup != null && userGroup.LimitedNumber < master.LimitedNumber)
                return true;
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Returns true after opening a popup when the matching storage is over its slots. Because the
    /// comparison is &gt;, a count equal to the slots is not full. Ruby gachas allow 999 over the
    /// slots. For example, with 100 hero slots and 101 heroes, an Honor gacha is blocked but a Ruby
    /// gacha is not, since its limit is 1099. Heroes are checked before hero materials, so at most
    /// one popup opens.
    /// </summary>
    public static bool CheckFullBox(MasterGacha gacha, ViewModel sourcePage)
    {
        UserInfo userInfo = Service<UserInfoService>.Instance.UserInfo;

        if (gacha.PayType != CurrencyType.Ruby)
        {
            if (gacha.GachaType == GachaResultType.Hero)
            {
                if (Service<HeroService>.Instance.TotalUserHero > userInfo.TotalHeroSlot)
                {
                    OnFullHeroBox(sourcePage, ExpandSlotType.Hero);
                    return true;
                }
                else if (Service<HeroService>.Instance.TotalUserHeroMaterial > userInfo.TotalHeroMaterialSlot)
                {
                    OnFullHeroBox(sourcePage, ExpandSlotType.HeroMaterial);
                    return true;
                }
            }
            else if (gacha.GachaType == GachaResultType.Equip)
            {
                if (Service<EquipService>.Instance.TotalUserEquip > userInfo.TotalEquipSlot)
                {
                    OnFullEquipBox(sourcePage);
                    return true;
                }
            }
        }
        else
        {
            if (gacha.GachaType == GachaResultType.Hero)
            {
                if (Service<HeroService>.Instance.TotalUserHero > userInfo.TotalHeroSlot + 999)
                {
                    OnFullHeroBox(sourcePage, ExpandSlotType.Hero);
                    return true;
                }
                else if (Service<HeroService>.Instance.TotalUserHeroMaterial > userInfo.TotalHeroMaterialSlot + 999)
                {
                    OnFullHeroBox(sourcePage, ExpandSlotType.HeroMaterial);
                    return true;
                }
            }
            else if (gacha.GachaType == GachaResultType.Equip)
            {
                if (Service<EquipService>.Instance.TotalUserEquip > userInfo.TotalEquipSlot + 999)
                {
                    OnFullEquipBox(sourcePage);
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// "Sell" leads to the hero menu and "expand" opens the expand popup, with the title and
    /// message chosen by slot kind.
    /// </summary>
    public static void OnFullHeroBox(ViewModel sourcePage, ExpandSlotType expandSlotType)
    {
        string title = Localize.Get("FullHeroBoxTitle");
        string message = Localize.Get("FullHeroBoxMessage");
        if(expandSlotType == ExpandSlotType.HeroMaterial)
        {
            title = Localize.Get("FullHeroMaterialBoxTitle");
            message = Localize.Get("FullHeroMaterialBoxMessage");
        }
        uFrameKernel.Instance.Publish(new OpenConfirmPopupCommand()
        {
            Title = title,
            Content = message,
            TextNo = Localize.Get("SELL"),
            TextYes = Localize.Get("EXPAND"),
            CallbackNo = () =>
            {
                // When the popup was raised from the result screen, that screen's layer is closed
                // before navigating.
                if (sourcePage is GachaResultViewModel)
                    uFrameKernel.Instance.Publish(new CloseTopLayerCommand());
                GotoHeroMenu();
            },
            CallbackYes = () =>
            {
                GoToExpandHeroBox(sourcePage,expandSlotType);
            }
        });
    }

    public static void OnFullEquipBox(ViewModel sourcePage)
    {
        uFrameKernel.Instance.Publish(new OpenConfirmPopupCommand()
        {
            Title = Localize.Get("FullEquipBoxTitle"),
            Content = Localize.Get("FullEquipBoxMessage"),
            TextNo = Localize.Get("SELL"),
            TextYes = Localize.Get("EXPAND"),
            CallbackNo = () =>
            {
                if (sourcePage is GachaResultViewModel)
                    uFrameKernel.Instance.Publish(new CloseTopLayerCommand());
                GoToEquipMenu();
            },
            CallbackYes = () =>
            {
                GoToExpandEquipBox(sourcePage);
            }
        });
    }

    public static void GotoHeroMenu()
    {
        uFrameKernel.Instance.Publish(new OpenScreenCommand()
        {
            ContentType = typeof(HeroMenuViewModel)
        });
    }

    public static void GoToExpandHeroBox(ViewModel sourcePage, ExpandSlotType expandSlotType)
    {
        // The third argument closes the result screen's layer when the request came from there.
        // The first two are passed as null.
        Service<HeroService>.Instance.ShowExpandHeroBox(null, null, () =>
        {
            if (sourcePage is GachaResultViewModel)
                uFrameKernel.Instance.Publish(new CloseTopLayerCommand());
        }, expandSlotType);
    }

    public static void GoToEquipMenu()
    {
        uFrameKernel.Instance.Publish(new OpenScreenCommand()
        {
            ContentType = typeof(EquipmentMenuViewModel)
        });
    }

    public static void GoToExpandEquipBox(ViewModel sourcePage)
    {
        // The third argument closes the result screen's layer when the request came from there.
        // The first two are passed as null.
        Service<EquipService>.Instance.ShowExpandEquipBox(null, null, () =>
        {
            if (sourcePage is GachaResultViewModel)
                uFrameKernel.Instance.Publish(new CloseTopLayerCommand());
        });
    }
}
