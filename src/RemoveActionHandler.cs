/*
 * Builds the output of a remove skill action: Execute copies the target, the skill context and the
 * action's remove settings into a SkillOutputData and passes it straight to the input's callback,
 * leaving the removal itself to whoever handles that output. ExecuteStateEffect does nothing.
 */
using System.Collections.Generic;
using System.Linq;
using JsonFx.Json;
using UnityEngine;

public class RemoveActionHandler : SkillActionHandler
{
    public RemoveActionHandler()
    {
    }

	public override void Execute (SkillInputData input, MasterSkillAction skillAction)
	{
		// What to strip from the target: its bad statuses (of RemoveBadStatusType, All for every
		// one), its buffs or its debuffs.
		SkillOutputData outputData = new SkillOutputData ();
		outputData.Sink = input.FixedTarget;
		outputData.SkillAction = skillAction;
		// Without a skill the output carries no skill component.
		outputData.SkillComponent = input.Skill != null ? input.Skill.SkillComponent : null;
		outputData.IsSelectMoreTarget = input.IsSelectMoreTarget;
		outputData.NumberTarget = input.NumberTarget;
		outputData.DamageType = SkillDamageType.Remove;
		outputData.RemoveType = skillAction.SkillRemoveType;
		outputData.RemoveBadStatusType = skillAction.RemoveBadStatusType;
		outputData.BuffType = skillAction.StateEffectType;
		input.CallBack.Invoke (outputData);
	}

	public override void ExecuteStateEffect (SkillInputData input, MasterSkillStateEffect skillStateEffect)
	{
	
	}
}
