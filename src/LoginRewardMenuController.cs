/*
 * Fills the login reward menu with one day entry per reward in today's login reward package, or
 * closes the menu with an error alert when no reward comes back. ReloadLoginRewardMenu asks the
 * login reward service for today's reward. SetupReward then fills the day entries, marks the
 * current one, hides leftover entries and signals that the reload is done. Choosing a day goes
 * through OnSelectOneDay, which opens a detail popup only for days after the current one.
 */
using System;
using DG.Tweening;
using UniRx;
using UnityEngine;
using uFrame.MVVM;

public class LoginRewardMenuController : LoginRewardMenuControllerBase
{
    public override void ReloadLoginRewardMenu(LoginRewardMenuViewModel viewModel)
    {
        base.ReloadLoginRewardMenu(viewModel);

        // The callback passes a success flag, the reward package and today's index, which is
        // compared with the zero-based day positions.
        Service<LoginRewardService>.Instance.GetTodayReward(delegate (bool ok, MasterLoginReward master, int index)
        {
            if (ok)
            {
                viewModel.IsNewDay = Service<LoginRewardService>.Instance.IsNewRewardToShow();
                SetupReward(viewModel, master, index);
                Service<LoginRewardService>.Instance.SaveShowRewardToday();
            }
            else
            {
                // The close and the alert run only after a two-frame end-of-frame delay.
                Observable.TimerFrame(2, FrameCountType.EndOfFrame).Subscribe(f =>
                {
                    Publish(new ClosePopupCommand { ContentType = typeof(LoginRewardMenuViewModel) });
                    Publish(new OpenAlertPopupCommand { Content = Localize.Get("ErrorNothingFound") });
                });
            }
        });
    }

    private void SetupReward(LoginRewardMenuViewModel viewModel, MasterLoginReward masterLoginReward, int index)
    {
        viewModel.RewardPackage = masterLoginReward;
        var rewards = masterLoginReward.Rewards;
        var rewardsCount = rewards.Count;
        for (var i = 0; i < rewardsCount; i++)
        {
            var reward = Service<RewardService>.Instance.GetMasterRewardPackageById(rewards[i].ItemId);
            LoginDayViewModel loginDay;
            // Day entries are reused by position and only missing ones are created, so only new
            // entries get a selection subscription and a reload never subscribes the same entry
            // twice.
            if (viewModel.Days.Count > i)
            {
                loginDay = viewModel.Days[i];
            }
            else
            {
                loginDay = this.CreateViewModel<LoginDayViewModel>(null);
                loginDay.SelectThisLoginDay.Subscribe(com =>
                {
                    OnSelectOneDay(viewModel, com.Sender as LoginDayViewModel);
                });
                viewModel.Days.Add(loginDay);
            }
            loginDay.Visible = true;
            loginDay.Day = i;
            loginDay.NowDay = index;
            loginDay.Reward = reward;
            loginDay.RewardItem = rewards[i];
        }

        // The first entry whose Day equals NowDay becomes both current and selected; if none
        // matches, both keep their earlier values.
        foreach (var day in viewModel.Days)
        {
            if (day.Day == day.NowDay)
            {
                viewModel.CurrentDay = day;
                viewModel.SelectedDay = day;
                break;
            }
        }

        // Entries beyond this package are hidden: for example, 7 entries from an earlier load and
        // 5 rewards hide entries 5 and 6.
        for (var i = rewardsCount; i < viewModel.Days.Count; i++)
        {
            viewModel.Days[i].Visible = false;
        }

        viewModel.ExecuteReloadLoginRewardDone();
    }

    private void OnSelectOneDay(LoginRewardMenuViewModel viewModel, LoginDayViewModel select)
    {
        // Only later days open details: with NowDay 2, days 0 to 2 are ignored and day 3 opens.
        if (select.Day < select.NowDay + 1)
            return;
        Publish(new OpenPopupCommand()
        {
            ContentType = typeof(LoginRewardDetailViewModel),
            KeepPrevious = true,
            OnCreatedViewModel = vm =>
            {
                var viewmodel = vm as LoginRewardDetailViewModel;
                if (viewmodel != null)
                {
                    viewmodel.Day = select.Day;
                    viewmodel.RewardItem = select.RewardItem;
                }
            }
        });
    }
}
