/*
 * Mission preview popup view that fills its labels from view model changes and guards the start of
 * a mission. When the view becomes visible it loads the mission data and later raises a tutorial
 * trigger. Starting the mission first checks the hero, hero material and equipment counts against
 * the user's slots. If one is over its limit, a confirm popup offers sell or expand, and each path
 * reopens this popup when the source page is a MissionShowUpViewModel. Only when no box is over
 * its limit does the mission's ConfirmCallback run.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM.Views;

public class MissionShowUpView : MissionShowUpViewBase
{
    public Text LbDifficulty;
    public Text LbName;
    public Text LbDescription;
    public Text LbDescriptionTitle;
    public Text LbRewardName;
    public Text LbExp;
    /// <summary>
    /// Shown or hidden through its alpha by StaminaChanged.
    /// </summary>
    public CanvasGroup ObjStamina;
    public TextMeshProUGUI TmpStamina;
    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if (arg1)
        {
            // The load command runs on every show, not just the first.
            MissionShowUp.ExecuteLoadMissionShowUp();

            // The tutorial trigger is set through Delay with 0.15, so it fires after the load has
            // been started rather than in the same call.
            this.Delay(0.15f, () =>
            {
                TutorialTriggers.Set(TutorialTrigger.ShowMissionStartPopup);
            });
        }
    }

    /// <summary>
    /// Checks hero, then hero material, then equipment, and stops at the first box over its limit,
    /// so at most one popup opens per call. The test is strictly greater than: 50 heroes in 50
    /// slots passes, while 51 heroes in 50 slots opens the hero popup and returns true.
    /// </summary>
    public bool CheckFullBox(uFrame.MVVM.ViewModels.ViewModel sourcePage)
    {
        UserInfo userInfo = Service<UserInfoService>.Instance.UserInfo;

        if (Service<HeroService>.Instance.TotalUserHero > userInfo.TotalHeroSlot)
        {
            OnFullHeroBox(sourcePage, ExpandSlotType.Hero);
            return true;
        }

        if (Service<HeroService>.Instance.TotalUserHeroMaterial > userInfo.TotalHeroMaterialSlot)
        {
            OnFullHeroBox(sourcePage, ExpandSlotType.HeroMaterial);
            return true;
        }

        if (Service<EquipService>.Instance.TotalUserEquip > userInfo.TotalEquipSlot)
        {
            OnFullEquipBox(sourcePage);
            return true;
        }

        return false;
    }

    /// <summary>
    /// base.ExecuteStartMission is not called; the mission starts only through ConfirmCallback, and
    /// only when no box is over its limit.
    /// </summary>
    public override void ExecuteStartMission()
    {
        if (CheckFullBox(MissionShowUp))
        {
            return;
        }

        if (MissionShowUp.ConfirmCallback != null)
        {
            MissionShowUp.ConfirmCallback();
        }
    }

    public void GotoHeroMenu()
    {
        uFrameKernel.Instance.Publish(new OpenScreenCommand() { ContentType = typeof(HeroMenuViewModel) });
    }

    public void GoToEquipMenu()
    {
        uFrameKernel.Instance.Publish(new OpenScreenCommand() {ContentType = typeof(EquipmentMenuViewModel)});
    }

    /// <summary>
    /// The No button, labelled SELL, reopens the mission popup when the source is a
    /// MissionShowUpViewModel and then opens the equipment menu. The Yes button, labelled EXPAND,
    /// goes to the equipment box expansion.
    /// </summary>
    public void OnFullEquipBox(uFrame.MVVM.ViewModels.ViewModel sourcePage)
    {
        uFrameKernel.Instance.Publish(new OpenConfirmPopupCommand()
        {
            Title = Localize.Get("FullEquipBoxTitle"),
            Content = Localize.Get("FullEquipBoxMessage"),
            TextNo = Localize.Get("SELL"),
            TextYes = Localize.Get("EXPAND"),
            CallbackNo = () =>
            {
                if (sourcePage is MissionShowUpViewModel)
                {
                    uFrameKernel.Instance.Publish(new OpenPopupCommand() { ContentType = typeof(MissionShowUpViewModel) });
                }

                GoToEquipMenu();
            },
            CallbackYes = () =>
            {
                GoToExpandEquipBox(sourcePage);
            }
        });
    }

    public void OnFullHeroBox(uFrame.MVVM.ViewModels.ViewModel sourcePage, ExpandSlotType expandSlotType)
    {
        string title = Localize.Get("FullHeroBoxTitle");
        string content = Localize.Get("FullHeroBoxMessage");

        // Hero keys are the default, so any slot type other than HeroMaterial uses the hero title
        // and message.
        if (expandSlotType == ExpandSlotType.HeroMaterial)
        {
            title = Localize.Get("FullHeroMaterialBoxTitle");
            content = Localize.Get("FullHeroMaterialBoxMessage");
        }

        uFrameKernel.Instance.Publish(new OpenConfirmPopupCommand()
        {
            Title = title,
            Content = content,
            TextNo = Localize.Get("SELL"),
            TextYes = Localize.Get("EXPAND"),
            CallbackNo = () =>
            {
                if (sourcePage is MissionShowUpViewModel)
                {
                    uFrameKernel.Instance.Publish(new OpenPopupCommand() { ContentType = typeof(MissionShowUpViewModel) });
                }

                GotoHeroMenu();
            },
            CallbackYes = () =>
            {
                GoToExpandHeroBox(sourcePage, expandSlotType);
            }
        });
    }

    /// <summary>
    /// The null arguments and the lambda go to ShowExpandHeroBox unchanged; the lambda reopens the
    /// mission popup only when the source page is a MissionShowUpViewModel.
    /// </summary>
    public void GoToExpandHeroBox(uFrame.MVVM.ViewModels.ViewModel sourcePage, ExpandSlotType expandSlotType)
    {
        Service<HeroService>.Instance.ShowExpandHeroBox(null, null, () =>
        {
            if (sourcePage is MissionShowUpViewModel)
            {
                uFrameKernel.Instance.Publish(new OpenPopupCommand() { ContentType = typeof(MissionShowUpViewModel) });
            }
        }, expandSlotType);
    }

    public void GoToExpandEquipBox(uFrame.MVVM.ViewModels.ViewModel sourcePage)
    {
        Service<EquipService>.Instance.ShowExpandEquipBox(null, null, () =>
        {
            if (sourcePage is MissionShowUpViewModel)
            {
                uFrameKernel.Instance.Publish(new OpenPopupCommand() { ContentType = typeof(MissionShowUpViewModel) });
            }
        });
    }

    public override void StaminaChanged(int arg1)
    {
        base.StaminaChanged(arg1);

        // A positive value is shown negated, so 5 appears as -5; zero or a negative value hides
        // the group and clears the text.
        if (arg1 > 0)
        {
            ObjStamina.alpha = 1;
            Utilities.SetText(TmpStamina, -arg1, "{0}");
        }
        else
        {
            ObjStamina.alpha = 0;
            Utilities.SetText(TmpStamina, string.Empty, "{0}");
        }
    }

    public override void ExpChanged(int arg1)
    {
        base.ExpChanged(arg1);
        SetText(LbExp, arg1, "{0}");
    }

    public override void NameChanged(string arg1)
    {
        SetText(LbName, arg1, "{0}");
    }

    public override void DescriptionChanged(string arg1)
    {
        RectTransform rect = this.gameObject.GetComponent<RectTransform>();

        // On a null or empty description only the title is cleared, and LbDescription keeps
        // whatever text it held before.
        if (string.IsNullOrEmpty(arg1))
        {
            LbDescriptionTitle.text = string.Empty;
            return;
        }

        LbDescriptionTitle.text = "Description";
        SetText(LbDescription, arg1, "{0}");
    }

    public override void FirstClearRewardNameChanged(string arg1)
    {
        SetText(LbRewardName, arg1, "{0}");
    }

    public override void DifficultyChanged(DifficultyType arg1)
    {
        // The enum value's name is used as a localization key, and the result is joined to the
        // localized label with ": ".
        SetText(LbDifficulty, Localize.Get("MissionShowUp_Difficulty") + ": " + Localize.Get(arg1.ToString()), "{0}");
    }

    /// <summary>
    /// Each enemy view model gets its own instance of the EnemyIconInTower view.
    /// </summary>
    public override ViewBase EnemiesCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)// override the method to create the view
    {
        return this.InstantiateView("EnemyIconInTower", viewModel, null);
    }

    public override void EnemiesRemoved(ViewBase view)
    {
        // Both checks use Unity's overloaded null test, so a view or object that was already
        // destroyed is skipped.
        if (view != null && view.gameObject != null)
            Destroy(view.gameObject);
    }
}
