/*
 * Rebuilds the list of per-day reward entries each time the reload command reaches this
 * controller. It creates one entry per reward in the package and marks each entry as collected and
 * as today's reward by comparing its position with the current reward index.
 */
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class LoginEventRewardController : LoginEventRewardControllerBase
{
    
    public override void InitializeLoginEventReward(LoginEventRewardViewModel viewModel)
    {
        base.InitializeLoginEventReward(viewModel);
    }

    public override void ReloadLoginEventReward(LoginEventRewardViewModel viewModel)
    {
        base.ReloadLoginEventReward(viewModel);

        var rewards = viewModel.RewardPackage.Rewards;
        // Clearing first keeps repeated reloads from adding duplicate entries.
        viewModel.EventRewards.Clear();
        for (int i = 0; i < rewards.Count; i++)
        {
            LoginDayEventViewModel item = null;

            item = this.CreateViewModel<LoginDayEventViewModel>();
            // Days at or before curentRewardIndex count as collected, so with index 2 and five
            // rewards, days 0 to 2 are collected and days 3 and 4 are not.
            if (i <= viewModel.curentRewardIndex)
            {
                item.isRewardCollected = true;
            }
            else
            {
                item.isRewardCollected = false;
            }

            item.Day = i;

            item.rewardItem = rewards[i];
            

            // Only the entry at exactly the current index is today's reward, which means it is
            // also marked as collected.
            item.IsTodayReward = (i == viewModel.curentRewardIndex);


            item.Visible = true;
            viewModel.EventRewards.Add(item);
        }
    }
}
