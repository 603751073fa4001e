/*
 * Packs a skill action into a SkillOutputData tagged ModifyCooldownTime and hands it at once to
 * the input's callback, so the callback's owner applies the change; no state is kept between
 * calls.
 */
using System.Collections.Generic;
using System.Linq;
using JsonFx.Json;
using UnityEngine;

public class ModifyCooldownTimeActionHandler : SkillActionHandler
{
    public ModifyCooldownTimeActionHandler()
    {
    }

	public override void Execute (SkillInputData input, MasterSkillAction skillAction)
	{
		// The cooldowns of the target's skills change by StatValue, in units or percent of the
		// skill's cooldown.
		SkillOutputData outputData = new SkillOutputData ();
		outputData.Sink = input.FixedTarget;
		outputData.SkillAction = skillAction;
		// A null Skill leaves SkillComponent null instead of throwing.
		outputData.SkillComponent = input.Skill != null ? input.Skill.SkillComponent : null;
		outputData.IsSelectMoreTarget = input.IsSelectMoreTarget;
		outputData.NumberTarget = input.NumberTarget;
		outputData.DamageType = SkillDamageType.ModifyCooldownTime;
		outputData.StatValueType = skillAction.StatValueType;
		outputData.Value = skillAction.StatValue;
		// CallBack is invoked without a null check, so every input must carry one.
		input.CallBack.Invoke (outputData);
	}

	public override void ExecuteStateEffect (SkillInputData input, MasterSkillStateEffect skillStateEffect)
	{
	
	}
}
