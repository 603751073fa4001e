/*
 * Shows the summon-helper hero icon: name, rarity pips and an avatar sprite taken from the
 * LeaderHelper data. Clicks are raised as commands on the view model through the two Execute
 * methods; the matching executed handlers show or hide the click effect and the un-click button
 * together. VisibleChanged decides the same pair from the battle's SummonLeaderState, so the icon
 * reflects whether a helper summon is pending.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroSummonIconView : HeroSummonIconViewBase
{	
    public Image Avatar;
    public TMPro.TextMeshProUGUI NameText;
	public GameObject Rarity;
	public GameObject EffectClick;
	public GameObject ButtonUnClick;

	/// <summary>
	/// Activates the first N children of Rarity, N being the rarity's integer value; e.g. value 3
	/// with five children shows children 0 to 2 and hides 3 and 4.
	/// </summary>
	private void SetRarity(RarityType rarity)
	{
		for (var i = 0; i < Rarity.transform.childCount; i++)
		{
			var rareObj = Rarity.transform.GetChild(i).gameObject;
			rareObj.gameObject.SetActive(i < rarity.ToInt());
		}
	}

    public override void IconInfoChanged(LeaderHelper arg1)
    {
		// A null helper leaves the previous name, rarity and avatar on screen.
		if (arg1 == null) return;
		NameText.text = arg1.HeroName;
		SetRarity(arg1.HeroRarity);			
		// The avatar is filled in later, when the loader calls back with the sprite.
		AssetLoaderManager.Instance.LoadSprite(arg1.HeroIconId, (sprite) =>
		{
			Avatar.sprite = sprite;

		}, false);
    }

    public override void OnClickHeroSummonIconExecuted(OnClickHeroSummonIconCommand command)
    {
        WillUseHelper();
	}

    public override void OnUnClickHeroSummonIconExecuted(OnUnClickHeroSummonIconCommand command)
    {
	    
		UnUseHelper();
    }
	public override void Bind()
	{
		base.Bind();
	}

    public override void VisibleChanged(bool arg1)
    {
		// Icons without both objects assigned ignore visibility changes entirely.
		if (EffectClick == null || ButtonUnClick == null)
			return;
		if (arg1)
		{			
			// Visible with a pending summon (state Will) shows both objects; visible in any other
			// state, or with no battle view model, hides both.
			if (BattleManager.Instance.battleViewModel != null && BattleManager.Instance.battleViewModel.SummonLeaderState == BattleViewModel.SummonLeaderType.Will)
			{
				EffectClick.gameObject.SetActive(true);
				ButtonUnClick.gameObject.SetActive(true);
			}
			else
			{
				EffectClick.gameObject.SetActive(false);
				ButtonUnClick.gameObject.SetActive(false);
			}
			
		}
		else
		{
			// When hidden, the effect is turned off but the un-click button is left active.
			EffectClick.gameObject.SetActive(false);
			ButtonUnClick.gameObject.SetActive(true);
		}
	}

    public void ExecuteOnClickHeroSummonIcon()
    {
        // The click goes through the view model's command rather than changing the visuals here
        // directly.
        HeroSummonIcon.Execute(new OnClickHeroSummonIconCommand());
    }

    public void ExecuteOnUnClickHeroSummonIcon()
    {
        HeroSummonIcon.Execute(new OnUnClickHeroSummonIconCommand());
    }

    public void WillUseHelper ()
    {
		EffectClick.gameObject.SetActive(true);
		ButtonUnClick.gameObject.SetActive(true);
	}

	public void UnUseHelper()
	{
		EffectClick.gameObject.SetActive(false);
		ButtonUnClick.gameObject.SetActive(false);
	}
}
