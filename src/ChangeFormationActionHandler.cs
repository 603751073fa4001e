/*
 * Builds a SkillOutputData for a change-formation skill action and hands it to the input's
 * callback at once. The handler moves nothing itself; it only fills the output, marked by
 * DamageType and UsedToChangeFormation. ExecuteStateEffect does nothing.
 */
using System.Collections.Generic;
using System.Linq;
using JsonFx.Json;
using UnityEngine;

public class ChangeFormationActionHandler : SkillActionHandler
{
    public ChangeFormationActionHandler()
    {
    }

	public override void Execute (SkillInputData input, MasterSkillAction skillAction)
	{
		// The target is moved to the other line of its formation.
		SkillOutputData outputData = new SkillOutputData ();
		outputData.Sink = input.FixedTarget;
		outputData.SkillAction = skillAction;
		// An input without a skill leaves SkillComponent null instead of throwing.
		outputData.SkillComponent = input.Skill != null ? input.Skill.SkillComponent : null;
		outputData.IsSelectMoreTarget = input.IsSelectMoreTarget;
		outputData.NumberTarget = input.NumberTarget;
		outputData.DamageType = SkillDamageType.ChangeFormation;
		outputData.UsedToChangeFormation = true;
		input.CallBack.Invoke (outputData);
	}

	public override void ExecuteStateEffect (SkillInputData input, MasterSkillStateEffect skillStateEffect)
	{
	
	}
}
