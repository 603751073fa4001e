/*
 * Shows a compact hero icon from its view-model change callbacks. A hero change starts an
 * asynchronous sprite load and redraws the rarity stars. The new and disabled overlays follow the
 * IsNew and IsCollected flags, and a click hands the view model to its SelectThisHero delegate
 * when one is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;

public class HeroIconMiniView : HeroIconMiniViewBase
{
	public Image Icon;
	public GameObject ObjInDisable;
	public GameObject ObjInNew;
	public GameObject[] Stars;

	public override void VisibleChanged(bool arg1)
	{
		base.VisibleChanged(arg1);
		SetActive(base.gameObject, arg1);
	}

	public Transform GoRarityHolder;
	public float StartWidth = 8f;

	public override void HeroChanged(UserHero arg1)
	{
		// A null hero returns at once, so the previous sprite and stars stay on screen.
		if (arg1 == null)
			return;
		AssetLoaderManager.Instance.LoadSprite(arg1.HeroIcon, (spr) =>
		{
			SetImage(Icon, spr);
		});
		SetRarity(arg1.Rarity);
	}

	public override void IsNewChanged(bool arg1)
	{
		base.IsNewChanged(arg1);
		SetActive(ObjInNew, arg1);
	}

	public override void IsCollectedChanged(bool arg1)
	{
		base.IsCollectedChanged(arg1);
		SetActive(ObjInDisable, !arg1);
	}

	public void SetRarity(RarityType rarityType)
	{
		int numberActive = rarityType.ToInt();
		for (int i = 0; i < Stars.Length; i++)
		{
			if (Stars[i] != null)
			{
				// Star i is shown only while i is below the rarity count, so a rarity count of 3
				// lights stars 0, 1 and 2; null slots are skipped rather than ending the loop.
				Stars[i].SetActiveScale(i < numberActive);
			}
		}

		if (GoRarityHolder == null)
			return;
		// Each star below the maximum shifts the holder by StartWidth. With StartWidth 8 and a
		// rarity two below MAX_HERO_RARITY, x becomes 16.
		float startPosXLargeHero = (GameDefine.MAX_HERO_RARITY - numberActive) * StartWidth;
		GoRarityHolder.localPosition = new Vector3(startPosXLargeHero, GoRarityHolder.localPosition.y);
	}

	public void OnSelectThisHero()
	{
		if (HeroIconMini.SelectThisHero != null)
			HeroIconMini.SelectThisHero(HeroIconMini);
	}
}
