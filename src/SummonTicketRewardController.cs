/*
 * Sets the icon for a summon ticket reward. A null Reward logs an error and stops. A hero reward
 * takes its icon from HeroService and an equip reward from EquipService. Any other reward type
 * leaves RewardIcon unchanged.
 */
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;

public class  SummonTicketRewardController : SummonTicketRewardControllerBase {
    
    public override void ShowReward(SummonTicketRewardViewModel viewModel)
    {
        base.ShowReward(viewModel);
        if (viewModel.Reward == null)
        {
            Debug.LogError("Null reward");
            return;
        }

        if (viewModel.Reward.Type == RewardType.Hero)
        {
            viewModel.RewardIcon =
                Service<HeroService>.Instance.GetMasterHeroById(viewModel.Reward.RewardId).MasterHeroIcon;
        }
        else if (viewModel.Reward.Type == RewardType.Equip)
        {
            viewModel.RewardIcon =
                Service<EquipService>.Instance.GetMasterEquipById(viewModel.Reward.RewardId).IconId;
        }
    }
}
