using System;
using uFrame.Kernel;

/// <summary>
/// The daily check made at home after the home check: the day's login reward, the login event
/// rewards and the pass bonus reward are queued on the home service as popups, one after another,
/// and CheckDailyDoneCommand is published once the queue is done.
/// </summary>
public class DailyService : Service<DailyService>
{
    /// <summary>
    /// Set when the home check reports a new day; the next daily check takes it.
    /// </summary>
    public bool IsNewDay { get; set; }

    public void CheckDaily(CheckDailyCommand command)
    {
        // The home check reports a new login bonus and a new pass bonus reward by their times; the
        // popups below show only for those.
        if (Service<LoginRewardService>.Instance.IsNewRewardToShow())
        {
            QueueLoginReward();
        }
        if (IsNewDay)
        {
            IsNewDay = false;
            CheckLoginEventRewardQueue(true);
        }
        if (Service<PassBonusService>.Instance.IsNewRewardToShow())
        {
            QueuePassBonusReward();
        }
        Service<HomeService>.Instance.ProcessQueue(() =>
        {
            uFrameKernel.Instance.Publish(new CheckDailyDoneCommand());
        });
    }

    /// <summary>
    /// Queues one popup for each login event whose reward is due; with checkNewDay, only when the
    /// login bonus was received today.
    /// </summary>
    public void CheckLoginEventRewardQueue(bool checkNewDay)
    {
        Service<LoginRewardService>.Instance.GetTodayEventReward((ok, master, index) =>
        {
            if (!ok)
                return;
            Service<HomeService>.Instance.QueueAction(callbackFinish =>
            {
                uFrameKernel.Instance.Publish(new OpenPopupCommand
                {
                    ContentType = typeof(LoginEventRewardViewModel),
                    OnCreatedViewModel = m =>
                    {
                        LoginEventRewardViewModel model = (LoginEventRewardViewModel)m;
                        model.RewardPackage = master;
                        model.curentRewardIndex = index;
                        model.SelectedRewardItem = master.Rewards[index];
                    },
                    AfterClose = vm => callbackFinish()
                });
            });
        }, checkNewDay);
    }

    /// <summary>
    /// A pass bonus purchase the store has charged but the server has not completed (the purchase
    /// failed on the way, or the app stopped) is completed here.
    /// </summary>
    public void CheckPendingPassBonusBuy()
    {
        if (IAPManager.Instance.IsPurchasing())
            return;
        IAPManager.Instance.ProcessPendingPurchase();
    }

    private void QueueLoginReward()
    {
        Service<HomeService>.Instance.QueueAction(callbackFinish =>
        {
            Service<LoginRewardService>.Instance.GetTodayReward((ok, master, index) =>
            {
                if (!ok)
                {
                    callbackFinish();
                    return;
                }
                uFrameKernel.Instance.Publish(new OpenPopupCommand
                {
                    ContentType = typeof(LoginRewardMenuViewModel),
                    AfterClose = vm =>
                    {
                        uFrameKernel.Instance.Publish(new HideLoginRewardCommand());
                        callbackFinish();
                    }
                });
            });
        });
    }

    private void QueuePassBonusReward()
    {
        Service<HomeService>.Instance.QueueAction(callbackFinish =>
        {
            uFrameKernel.Instance.Publish(new OpenPopupCommand
            {
                ContentType = typeof(PassBonusRewardViewModel),
                AfterClose = vm => callbackFinish()
            });
        });
    }
}
