/*
 * Fills one exchange pack entry: when its exchange item is set, the item's name and icon are
 * looked up in master data according to its reward type, and a points-held/cost string is built.
 * The results are written back to the view model, whose Icon and Name handlers load the sprite and
 * set the label.
 */
using UnityEngine;
using UnityEngine.UI;
using System.ComponentModel;
using TMPro;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

public class DungeonExchangePackView : DungeonExchangePackViewBase
{
	public Image ImgIcon;
	public GameObject ObjInSelect;
	public TextMeshProUGUI TmpName;
	
	public override void IsSelectChanged(bool arg1)
	{
		base.IsSelectChanged(arg1);
		SetActive(ObjInSelect, arg1);
	}

	public override void ExchangeItemChanged(DungeonExchangeItem arg1)
	{
		// A null item leaves the previous name, icon and number unchanged.
		if (arg1 == null) return;

		string name = string.Empty;
		long icon = 0;
		switch (arg1.Type)
		{
			case RewardType.Equip:
				SetActive(ImgIcon, true);
				var masterEquip = DataService<long, MasterData>.Instance.Get<MasterEquip>(arg1.ItemId);
				if (masterEquip != null)
				{
					name = masterEquip.Name;
					icon = masterEquip.IconId;
				}
				break;
			case RewardType.Hero:
				SetActive(ImgIcon, true);
				var masterHero = DataService<long, MasterData>.Instance.Get<MasterHero>(arg1.ItemId);
				if (masterHero != null)
				{
					name = masterHero.Name;
					icon = masterHero.MasterHeroIcon;
				}
				break;
			case RewardType.Misc:
				SetActive(ImgIcon, true);
				var masterMisc = DataService<long, MasterData>.Instance.Get<MasterMisc>(arg1.ItemId);
				if (masterMisc != null)
				{
					name = masterMisc.Name;
					icon = masterMisc.IconId;
				}
				break;
			case RewardType.AdditionalAvatar:
				SetActive(ImgIcon, true);
				var masterSkin = DataService<long, MasterData>.Instance.Get<MasterHeroSkin>(arg1.ItemId);
				if (masterSkin != null)
				{
					// Skins use their description as the displayed name.
					name = masterSkin.Description;
					icon = masterSkin.SkinIcon;
				}
				break;
			default:
				Debug.LogError("package must be hero or equip, not: " + arg1.Type);
				break;
		}

		string number;
		// The points come from the pack's dungeon event points when there is a dungeon, otherwise
		// from the player's common points. For example, 120 points held against a cost of 300
		// gives "120/300".
		if (DungeonExchangePack.Dungeon != null)
		{
			number = DungeonExchangePack.Dungeon.EventPoint + "/" + arg1.Number;
		}
		else
		{
			var data = Service<DungeonService>.Instance.GetDungeonData();
			number = data.CommonPoint + "/" + arg1.Number;
		}

		DungeonExchangePack.Number = number;
		DungeonExchangePack.Icon = icon;
		DungeonExchangePack.Name = name;
	}

	public override void IconChanged(long arg1)
	{
		base.IconChanged(arg1);
		// The sprite loads through a callback, so the image is checked again before use, and it is
		// resized to the sprite's native size.
		AssetLoaderManager.Instance.LoadSprite(arg1, (spr) =>
		{
			if (ImgIcon != null)
			{
				ImgIcon.sprite = spr;
				ImgIcon.SetNativeSize();
			}
		});
	}

	public override void NameChanged(string arg1)
	{
		base.NameChanged(arg1);
		TmpName.text = arg1;
	}
}
