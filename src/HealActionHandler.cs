using System.Collections.Generic;
using System.Linq;
using JsonFx.Json;
using UnityEngine;

public class HealActionHandler : SkillActionHandler
{
    public HealActionHandler()
    {
    }

	public override void Execute (SkillInputData input, MasterSkillAction skillAction)
	{
		// The heal is StatValue, or that percent of the stat StatType names on the caster or the
		// target (ObjectiveParameter); with no stat a percent is taken of the target's max HP.
		SkillOutputData outputData = new SkillOutputData ();
		outputData.Sink = input.FixedTarget;
		outputData.SkillAction = skillAction;
		outputData.SkillComponent = input.Skill != null ? input.Skill.SkillComponent : null;
		outputData.IsSelectMoreTarget = input.IsSelectMoreTarget;
		outputData.NumberTarget = input.NumberTarget;
		outputData.DamageType = SkillDamageType.Heal;
		var objective = skillAction.ObjectiveParameter == ObjectiveParameter.Target && input.FixedTarget != null ? input.FixedTarget : input.Caster;
		var dependValue = skillAction.StatType != StatType.None
			? SkillHelper.GetStatValue (objective, skillAction.StatType)
			: (input.FixedTarget != null ? input.FixedTarget.GetTotalHP () : 0);
		outputData.Value = Mathf.Max (0, SkillHelper.GetStatValue (skillAction.StatValueType, skillAction.StatValue, dependValue));
		input.CallBack.Invoke (outputData);
	}

	public override void ExecuteStateEffect (SkillInputData input, MasterSkillStateEffect skillStateEffect)
	{
	
	}
}
