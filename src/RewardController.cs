/*
 * Fills a reward view model's display name and icon according to its reward type and Id, after the
 * base handler has run.
 */
using UnityEngine;
using UniRx;


public class RewardController : RewardControllerBase
{
    public override void LoadDetailRewardByRewardId(RewardViewModel viewModel)
    {
        // The resource config is fetched before the base call and is used only by the currency
        // cases.
        MasterSettingResource resources = Service<MasterSettingService>.Instance.GetResourceConfig();
        base.LoadDetailRewardByRewardId(viewModel);

        switch (viewModel.Type)
        {
            case RewardType.Equip:
                // Equip, Hero and Misc look up their master record by the view model's Id and copy
                // its name and icon; heroes take their icon from MasterHeroIcon.
                MasterEquip equip = DataService<long, MasterData>.Instance.Get<MasterEquip>(viewModel.Id);
                viewModel.Name = equip.Name;
                viewModel.IconId = equip.IconId;
                break;
            case RewardType.Hero:
                MasterHero hero = DataService<long, MasterData>.Instance.Get<MasterHero>(viewModel.Id);
                viewModel.Name = hero.Name;
                viewModel.IconId = hero.MasterHeroIcon;
                break;
            case RewardType.Misc:
                MasterMisc misc = DataService<long, MasterData>.Instance.Get<MasterMisc>(viewModel.Id);
                viewModel.Name = misc.Name;
                viewModel.IconId = misc.IconId;
                break;
            // Currency types only set the icon from a named resource image and leave Name
            // unchanged; any type not listed here changes nothing.
            case RewardType.Gold:
                viewModel.IconId = resources.GetImage("Gold");
                break;
            case RewardType.Honor:
                viewModel.IconId = resources.GetImage("Honor");
                break;
            case RewardType.Ruby:
                viewModel.IconId = resources.GetImage("Ruby");
                break;
        }
    }
}
