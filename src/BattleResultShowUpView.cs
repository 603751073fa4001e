/*
 * Shows the battle's reward items as child views. It requests ShowRewards after binding and again
 * each time the view becomes visible.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;

public class BattleResultShowUpView : BattleResultShowUpViewBase
{
	protected override void InitializeViewModel (ViewModel model)
	{
		base.InitializeViewModel (model);
	}

	public override void Bind ()
	{
		base.Bind ();
	}

	public override ViewBase RewardItemsCreateView (ViewModel viewModel)
	{
		// Each reward item view model gets its own instantiated view.
		return this.InstantiateView (viewModel);
	}

	public override void RewardItemsAdded (ViewBase view)
	{
	}

	public override void RewardItemsRemoved (ViewBase view)
	{ 
		// A removed reward's view object is destroyed rather than kept for reuse.
		GameObject.Destroy (view.gameObject);
	}

	public override void AfterBind ()
	{
		base.AfterBind ();

		// Runs after binding, so the reward collection is already wired when rewards are
		// requested.
		BattleResultShowUp.ExecuteShowRewards ();
	}

	public override void VisibleChanged (bool arg1)
	{
		base.VisibleChanged (arg1);

		if (arg1) {
			BattleResultShowUp.ExecuteShowRewards ();
		}
	}
}
