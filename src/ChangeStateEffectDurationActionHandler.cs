/*
 * Builds a SkillOutputData for a skill action that changes state effect durations and passes it to
 * the input's callback at once. The handler changes no duration itself: the output only carries
 * the target, the kind of effect and the amount. ExecuteStateEffect does nothing.
 */
using System.Collections.Generic;
using System.Linq;
using JsonFx.Json;
using UnityEngine;

public class ChangeStateEffectDurationActionHandler : SkillActionHandler
{
    public ChangeStateEffectDurationActionHandler()
    {
    }

	public override void Execute (SkillInputData input, MasterSkillAction skillAction)
	{
		// The durations of the target's buffs or debuffs (StateEffectType) change by StatValue, in
		// units or percent.
		SkillOutputData outputData = new SkillOutputData ();
		outputData.Sink = input.FixedTarget;
		outputData.SkillAction = skillAction;
		outputData.SkillComponent = input.Skill != null ? input.Skill.SkillComponent : null;
		outputData.IsSelectMoreTarget = input.IsSelectMoreTarget;
		outputData.NumberTarget = input.NumberTarget;
		outputData.DamageType = SkillDamageType.ChangeStateEffectDuration;
		outputData.BuffType = skillAction.StateEffectType;
		outputData.StatValueType = skillAction.StatValueType;
		// StatValue goes out raw, with StatValueType giving its unit, so no percent is worked out
		// here.
		outputData.Value = skillAction.StatValue;
		input.CallBack.Invoke (outputData);
	}

	public override void ExecuteStateEffect (SkillInputData input, MasterSkillStateEffect skillStateEffect)
	{
	
	}
}
