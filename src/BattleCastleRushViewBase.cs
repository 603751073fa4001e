/*
 * Castle rush battle view base: after the inherited bindings it routes boss health and total
 * damage changes and the boss level-up command to empty virtual handlers, so subclasses react by
 * overriding them. The typed property casts the shared view model to BattleCastleRushViewModel.
 */
using UnityEngine;
using uFrame.Kernel;

public class BattleCastleRushViewBase : BattleNotLimitTimeView
{
	public BattleCastleRushViewBase()
	{
	}
	public BattleCastleRushViewModel BattleCastleRush
	{
		get
		{
			return ((BattleCastleRushViewModel)(_viewModel));
		}
	}

	public override void Bind()
	{
		base.Bind();
		this.BindProperty(this.BattleCastleRush.HealthBossProperty, this.HealthBossChanged);
		this.BindProperty(this.BattleCastleRush.TotalDamageProperty, this.TotalDamageChanged);
		this.BindCommandExecuted(this.BattleCastleRush.BossLevelUpCommand, this.BossLevelUpExecuted);
	}

	public virtual void HealthBossChanged(float arg1)
	{
	}

	public virtual void TotalDamageChanged(long arg1)
	{
	}

	public virtual void BossLevelUpExecuted(BossLevelUpCommand command)
	{
	}
}
