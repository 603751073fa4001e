/*
 * Turns an illusion skill action into one SkillOutputData and returns it through input.CallBack at
 * once. It works like the plain summon handler, but marks the type SummonIllusion, passes on the
 * inherit value, and fills Value from the action's stat settings measured against the target's
 * total HP. State effects give no output.
 */
using System.Collections.Generic;
using System.Linq;
using JsonFx.Json;
using UnityEngine;

public class SummonIllusionActionHandler : SkillActionHandler
{
    public SummonIllusionActionHandler()
    {
    }

	public override void Execute (SkillInputData input, MasterSkillAction skillAction)
	{
		// Illusions of the target: the heroes they are made as, how long they stay, and the percent
		// of the target's stats they inherit.
		SkillOutputData outputData = new SkillOutputData ();
		outputData.Sink = input.FixedTarget;
		outputData.SkillAction = skillAction;
		outputData.SkillComponent = input.Skill != null ? input.Skill.SkillComponent : null;
		outputData.IsSelectMoreTarget = input.IsSelectMoreTarget;
		outputData.NumberTarget = input.NumberTarget;
		outputData.DamageType = SkillDamageType.SummonIllusion;
		outputData.MasterHeroSummons = skillAction.HeroSummons;
		outputData.TimeHeroSummonExist = skillAction.TimeHeroSummonExist;
		outputData.HeroRebornInheritValue = skillAction.HeroRebornInheritValue;
		// With no fixed target, GetStatValue gets 0 as the HP to measure against.
		var maxHP = input.FixedTarget != null ? input.FixedTarget.GetTotalHP () : 0;
		outputData.Value = SkillHelper.GetStatValue (skillAction.StatValueType, skillAction.StatValue, maxHP);
		input.CallBack.Invoke (outputData);
	}

	public override void ExecuteStateEffect (SkillInputData input, MasterSkillStateEffect skillStateEffect)
	{
	
	}
}
