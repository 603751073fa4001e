/*
 * Per-hero panel of skill icons: icon views are created from SkillBattleIconPrefab under
 * ParentSkillBattleIcon as the SkillBattleIcons collection fills, and destroyed when removed. It
 * also loads the hero portrait, reorders itself among its siblings on the sort command, and in
 * review battles widens the shared skill panel according to the icon count.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SkillBattleIconManagerView : SkillBattleIconManagerViewBase
{
	// Write your custom code here
    public Image HeroIconImage;
    public GameObject SkillBattleIconPrefab;
    public GameObject ParentSkillBattleIcon;

    public override Core.MVVM.ViewBase SkillBattleIconsCreateView(Core.MVVM.ViewModel viewModel) {
        return InstantiateView(viewModel, SkillBattleIconPrefab, ParentSkillBattleIcon);
    }

    public override void SkillBattleIconsAdded(Core.MVVM.ViewBase view)
    {
    }

    public override void SkillBattleIconsRemoved(Core.MVVM.ViewBase view)
    {
		// Removing an icon from the collection destroys its GameObject.
		Destroy(view.gameObject);
	}

	public override void Bind()
	{
		
		base.Bind();
	}

    public override void AfterBind()
    {
        base.AfterBind();
        // Write your binding logic here, view model will have a value.
    }
    
	public override void VisibleChanged(bool arg1)
	{
        base.VisibleChanged(arg1);
		gameObject.SetActive(arg1);
	}

    public override void HeroIconChanged(long arg1)
    {
        // An id of 0 skips loading and keeps the current portrait.
        if (arg1 == 0)
            return;
        Action<Sprite> onLoadIcon = (sprite) =>
        {
            HeroIconImage.sprite = sprite;
        };
        AssetLoaderManager.Instance.LoadSprite(arg1, onLoadIcon, false);
    }
	/// <summary>
	/// After the base handler, the panel moves to sibling position Index, which sets its order in
	/// the parent layout.
	/// </summary>
	public override void SortSkillBattleIconManagerExecuted(SortSkillBattleIconManagerCommand command) {
		base.SortSkillBattleIconManagerExecuted(command);
        // Execute your logic here
        transform.SetSiblingIndex(SkillBattleIconManager.Index);
    }

    public override void LoadSkillBattleIconDataExecuted(LoadSkillBattleIconDataCommand command) {
		base.LoadSkillBattleIconDataExecuted(command);
		// Execute your logic here
		if (BattleManager.Instance.battleViewModel is BattleReviewViewModel)
		{
			var amountItem = SkillBattleIconManager.SkillBattleIcons.Count;
			if (amountItem > 0)
			{
				// Icons are counted in pairs: 5 icons give ceil(2.5) = 3, so the right padding is
				// 50 + 2 * 100 = 250; 1 icon gives 50.
				var x2Item = (int)Math.Ceiling((amountItem * 1f) / 2);
				// The cast throws if the current battle is not a BattleReviewView.
				var horGroupTeam1 = ((BattleReviewView)BattleManager.Instance.battle).SkillPanel;
				horGroupTeam1.padding.right = 50 + ((x2Item - 1) * 100);
			}
		}
    }
}
