/*
 * Raid battle view base: after the inherited bindings it forwards total damage and boss health
 * changes to empty handlers that subclasses override, reading them from the view model cast to
 * BattleRaidViewModel.
 */
using UnityEngine;
using uFrame.Kernel;

public class BattleRaidViewBase : BattleNotLimitTimeView
{
	public BattleRaidViewBase()
	{
	}
	public BattleRaidViewModel BattleRaid
	{
		get
		{
			return ((BattleRaidViewModel)(_viewModel));
		}
	}

	public override void Bind()
	{
		base.Bind();
		this.BindProperty(this.BattleRaid.TotalDamageProperty, this.TotalDamageChanged);
		this.BindProperty(this.BattleRaid.HealthBossProperty, this.HealthBossChanged);
	}

	public virtual void TotalDamageChanged(long arg1)
	{
	}

	public virtual void HealthBossChanged(float arg1)
	{
	}

}
