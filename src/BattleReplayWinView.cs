/*
 * Replay win view that adds no behaviour of its own beyond the base view's initialisation and
 * binding.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class BattleReplayWinView : BattleReplayWinViewBase
{
	protected override void InitializeViewModel (ViewModel model)
	{
		base.InitializeViewModel (model);
	}

	public override void Bind ()
	{
		base.Bind ();
	}
}
