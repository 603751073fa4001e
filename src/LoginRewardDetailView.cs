/*
 * Fills the login reward detail popup for one day. It shows the day label, then the name,
 * description and icon of the reward package found for the item id. It closes itself by publishing
 * a close command.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;

public class LoginRewardDetailView : LoginRewardDetailViewBase
{
	public Image ImgIcon;
	public Text LbTitle;
	public Text LbName;
	public Text LbDescription;

	public override void DayChanged(int arg1)
	{
		// The day value is zero-based, so 0 is displayed as day 1.
		SetText(LbTitle, string.Format("{0}日目", arg1 + 1));
	}

	public override void RewardItemChanged(LoginRewardItem arg1)
	{
		if (arg1 == null)
		{
			return;
		}

		// If no package matches the item id, the name, description and icon keep their previous
		// values.
		MasterRewardPackage reward = Service<RewardService>.Instance.GetMasterRewardPackageById(arg1.ItemId);
		if (reward != null)
		{
			SetText(LbName, reward.Name);
			SetText(LbDescription, reward.Description);
			AssetLoaderManager.Instance.LoadSprite(reward.Icon, (sprite) =>
			{
				if (sprite != null)
				{
					SetImage(ImgIcon, sprite);
				}
			});
		}
	}

	public void OnClose()
	{
		Publish(new ClosePopupCommand()
		{
			ContentType = typeof(LoginRewardDetailViewModel)
		});
	}
}
