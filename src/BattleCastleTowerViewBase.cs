/*
 * Castle tower battle view base that adds one binding after the inherited ones, routing the
 * RecoverBattle command to an empty handler that subclasses override.
 */
using UnityEngine;
using uFrame.Kernel;

public class BattleCastleTowerViewBase : BattleNotLimitTimeView
{
	public BattleCastleTowerViewBase()
	{
	}
	public BattleCastleTowerViewModel BattleCastleTower
	{
		get
		{
			return ((BattleCastleTowerViewModel)(_viewModel));
		}
	}
	public override void Bind()
	{
		base.Bind();
		this.BindCommandExecuted(this.BattleCastleTower.RecoverBattle, this.RecoverBattleExecuted);
	}

	public virtual void RecoverBattleExecuted(RecoverBattleCommand command)
	{
	}

}
