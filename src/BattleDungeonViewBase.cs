/*
 * Dungeon battle view base that, after the inherited bindings, routes the CheckAppearBoss command
 * to an empty handler for subclasses to override.
 */
using UnityEngine;
using uFrame.Kernel;

public class BattleDungeonViewBase : BattleNotLimitTimeView
{
	public BattleDungeonViewBase()
	{
	}
	public BattleDungeonViewModel BattleDungeon
	{
		get
		{
			return ((BattleDungeonViewModel)(_viewModel));
		}
	}
	public override void Bind()
	{
		base.Bind();
		this.BindCommandExecuted(this.BattleDungeon.CheckAppearBoss, this.CheckAppearBossExecuted);
	}

	public virtual void CheckAppearBossExecuted(CheckAppearBossCommand command)
	{
	}

}
