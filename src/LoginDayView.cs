/*
 * Renders one entry in the daily login strip: the day number, reward name and icon, plus its
 * selected, today and past states. Past, today and future are found by comparing the view model's
 * NowDay with its Day. The Animator triggers Show, Hide and Default drive the entry's transitions,
 * including those from the show and hide day commands.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.Views;

public class LoginDayView : LoginDayViewBase
{
    public Text LbDay;
    public Text LbName;
    public Image Icon;
    public GameObject ObjEffect;
    public GameObject ObjGrayCover;
    public GameObject ObjInSelect;
    public Animator Anim;

    #region Virtual

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);

        SetActive(gameObject, arg1);
    }

    public override void IsSelectChanged(bool arg1)
    {
        base.IsSelectChanged(arg1);

        SetActive(ObjInSelect, arg1);
    }

    public override void DayChanged(int arg1)
    {
        base.DayChanged(arg1);
        // Day is zero-based, so it is shown plus one: Day 0 shows "1" and Day 6 shows "7".
        SetText(LbDay, (arg1 + 1).ToString());

        // The effect marks today's day and the gray cover marks days already passed. For example,
        // Day 2 with NowDay 3 gets the cover and no effect.
        SetActive(ObjEffect, LoginDay.NowDay == LoginDay.Day);
        SetActive(ObjGrayCover, LoginDay.NowDay > LoginDay.Day);
    }

    public override void NowDayChanged(int arg1)
    {
        base.NowDayChanged(arg1);

        SetActive(ObjEffect, LoginDay.NowDay == LoginDay.Day);
        SetActive(ObjGrayCover, LoginDay.NowDay > LoginDay.Day);

        // Past days play Hide and future days reset to Default. Today's entry gets no trigger
        // here, so its animator state is left as it is.
        if (LoginDay.NowDay > LoginDay.Day)
        {
            Anim.SetTrigger("Hide");
        }
        else if (LoginDay.NowDay < LoginDay.Day)
        {
            Anim.SetTrigger("Default");
        }
    }

    public override void RewardChanged(MasterRewardPackage arg1)
    {
        if (arg1 != null)
        {
            // The icon loads asynchronously. A null package leaves the previous sprite in place.
            AssetLoaderManager.Instance.LoadSprite(arg1.Icon, (spr) =>
                {
                    SetImage(Icon, spr);
                }, false); 
        }
    }

    public override void RewardItemChanged(LoginRewardItem arg1)
    {
        base.RewardItemChanged(arg1);

        if (arg1 != null)
        {
            SetText(LbName, arg1.Name);
        }
    }

    public override void ShowDayAnimationExecuted(ShowDayAnimationCommand command)
    {
        base.ShowDayAnimationExecuted(command);
        Anim.SetTrigger("Show");
    }

    public override void HideDayAnimationExecuted(HideDayAnimationCommand command)
    {
        base.HideDayAnimationExecuted(command);
        Anim.SetTrigger("Hide");
    }

    #endregion
}
