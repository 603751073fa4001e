/*
 * Turns one received reward into display fields on a reward item view model: its type, name, count
 * text and a type-dependent icon. Hero rewards take the icon, hero type and rarity from the
 * UserHero carried in the reward. Equipment takes the icon and rarity from the UserEquip's master.
 * Every other type, avatar included, gets an icon id from MailService. For all types, the name
 * comes from RewardService and the count text from MailService.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using UnityEngine.SceneManagement;
using uFrame.Kernel;
/// <summary>
/// Client Controller class for defining the behaviours for the ShowMultipleRewardItem ViewModel
/// </summary>
public class ShowMultipleRewardItemController : ShowMultipleRewardItemControllerBase
{
	public ShowMultipleRewardItemController()
	{
	}


	public override void InitializeShowMultipleRewardItem(ShowMultipleRewardItemViewModel viewModel)
	{
		base.InitializeShowMultipleRewardItem(viewModel);
	}
	public override void LoadRewardData(ShowMultipleRewardItemViewModel viewModel)
	{
		base.LoadRewardData(viewModel);
        // This branch requires Reward to be a UserHero; any other object makes the cast throw
        // InvalidCastException.
        if (viewModel.RewardData.Type == RewardType.Hero)
        {
            viewModel.RewardType = RewardType.Hero;
            UserHero userHero = (UserHero)viewModel.RewardData.Reward;
            viewModel.RewardHeroIcon = userHero.Master.MasterHeroIcon;
            viewModel.HeroType = userHero.Master.Type;
            // Hero rarity is read from the user's hero, not from its master record.
            viewModel.HeroRarity = userHero.Rarity;
            viewModel.RewardName = Service<RewardService>.Instance.GetFullRewardNameByRecieveReward(viewModel.RewardData);
            viewModel.RewardNum = MailService.GetRewardNumToTextByRecieveReward(viewModel.RewardData);
        }
        else if (viewModel.RewardData.Type == RewardType.Equip)
        {
            viewModel.RewardType = RewardType.Equip;
            // This branch requires Reward to be a UserEquip. Here both icon and rarity come from
            // the master record.
            UserEquip userEquip = (UserEquip)viewModel.RewardData.Reward;
            viewModel.EquipIcon = userEquip.Master.IconId;
            viewModel.EquipRarity = userEquip.Master.Rarity;
            viewModel.RewardName = Service<RewardService>.Instance.GetFullRewardNameByRecieveReward(viewModel.RewardData);
            viewModel.RewardNum = MailService.GetRewardNumToTextByRecieveReward(viewModel.RewardData);
        }
        else if (viewModel.RewardData.Type == RewardType.AdditionalAvatar)
        {
            // The avatar branch sets the same fields in the same way as the final else branch.
            viewModel.RewardType = viewModel.RewardData.Type;
            viewModel.RewardIcon = MailService.GetRewardIconIdByRecieveReward(viewModel.RewardData);
            viewModel.RewardName = Service<RewardService>.Instance.GetFullRewardNameByRecieveReward(viewModel.RewardData);
            viewModel.RewardNum = MailService.GetRewardNumToTextByRecieveReward(viewModel.RewardData);
        }
        else
        {
            viewModel.RewardType = viewModel.RewardData.Type;
            viewModel.RewardIcon = MailService.GetRewardIconIdByRecieveReward(viewModel.RewardData);
            viewModel.RewardName = Service<RewardService>.Instance.GetFullRewardNameByRecieveReward(viewModel.RewardData);
            viewModel.RewardNum = MailService.GetRewardNumToTextByRecieveReward(viewModel.RewardData);
        }
	}
}
