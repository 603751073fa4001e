/*
 * Turns a summon skill action into one SkillOutputData and hands it straight back through
 * input.CallBack. The output names the fixed target as sink, lists the action's summon heroes and
 * their lifetime, and marks the damage type Summon. State effects give no output.
 */
using System.Collections.Generic;
using System.Linq;
using JsonFx.Json;
using UnityEngine;

public class SummonActionHandler : SkillActionHandler
{
    public SummonActionHandler()
    {
    }

	public override void Execute (SkillInputData input, MasterSkillAction skillAction)
	{
		// The heroes to summon and how long they stay.
		SkillOutputData outputData = new SkillOutputData ();
		outputData.Sink = input.FixedTarget;
		outputData.SkillAction = skillAction;
		// A null input.Skill leaves SkillComponent null rather than failing.
		outputData.SkillComponent = input.Skill != null ? input.Skill.SkillComponent : null;
		outputData.IsSelectMoreTarget = input.IsSelectMoreTarget;
		outputData.NumberTarget = input.NumberTarget;
		outputData.DamageType = SkillDamageType.Summon;
		outputData.MasterHeroSummons = skillAction.HeroSummons;
		outputData.TimeHeroSummonExist = skillAction.TimeHeroSummonExist;
		input.CallBack.Invoke (outputData);
	}

	public override void ExecuteStateEffect (SkillInputData input, MasterSkillStateEffect skillStateEffect)
	{
	
	}
}
