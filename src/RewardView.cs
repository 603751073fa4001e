/*
 * Shows a reward's icon and rarity stars once its details load after binding.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using uFrame.MVVM;

public class RewardView : RewardViewBase
{
	public Image IconImage;
	public List<Image> Stars;
	public override void AfterBind()
	{
		base.AfterBind();

		Reward.ExecuteLoadDetailRewardByRewardId();
	}

	public override void IconIdChanged(long arg1)
	{
		System.Action<Sprite> action = (Sprite sprite) =>
		{
			if (IconImage != null)
				IconImage.sprite = sprite;
		};
		// Reads IconId from the view model, and an id of 0 or less loads nothing.
		if (Reward.IconId > 0)
			AssetLoaderManager.Instance.LoadSprite(Reward.IconId, action);
	}

	public override void NameChanged(string arg1)
	{
	}

	public override void RarityChanged(int arg1)
	{
		for (int i = 0; i < Stars.Count; i++)
		{
			// Shows the first Rarity stars, e.g. rarity 3 with 5 stars shows 3.
			if (i < Reward.Rarity)
			{
				Stars[i].gameObject.SetActive(true);
			}
			else
				Stars[i].gameObject.SetActive(false);
		}
	}
}
