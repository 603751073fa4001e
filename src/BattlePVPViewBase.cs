/*
 * PVP battle view base built on the limited-time view: after the inherited timer binding it
 * forwards both teams' HP value changes to empty overridable handlers.
 */
using UnityEngine;

public class BattlePVPViewBase : BattleLimitTimeView
{
	public BattlePVPViewBase()
	{
	}
	public BattlePVPViewModel BattlePVP
	{
		get
		{
			return ((BattlePVPViewModel)(_viewModel));
		}
	}

	public override void Bind()
	{
		base.Bind();
		this.BindProperty(this.BattlePVP.HPTeam1Property, this.HPTeam1Changed);
		this.BindProperty(this.BattlePVP.HPTeam2Property, this.HPTeam2Changed);
	}

	public virtual void HPTeam1Changed(float arg1)
	{
	}

	public virtual void HPTeam2Changed(float arg1)
	{
	}

}
