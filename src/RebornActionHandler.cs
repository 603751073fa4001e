using System.Collections.Generic;
using System.Linq;
using JsonFx.Json;
using UnityEngine;

public class RebornActionHandler : SkillActionHandler
{
    public RebornActionHandler()
    {
    }

	public override void Execute (SkillInputData input, MasterSkillAction skillAction)
	{
		// A dead target comes back with StatValue HP, or that percent of its max HP; a reborn that
		// changes the hero brings RebornHeroChange in its place, inheriting HeroRebornInheritValue.
		SkillOutputData outputData = new SkillOutputData ();
		outputData.Sink = input.FixedTarget;
		outputData.SkillAction = skillAction;
		outputData.SkillComponent = input.Skill != null ? input.Skill.SkillComponent : null;
		outputData.IsSelectMoreTarget = input.IsSelectMoreTarget;
		outputData.NumberTarget = input.NumberTarget;
		outputData.DamageType = SkillDamageType.Reborn;
		outputData.RebornType = skillAction.SkillRebornType;
		outputData.RebornOption = skillAction.RebornOption;
		outputData.RebornHero = skillAction.RebornHeroChange;
		outputData.HeroRebornInheritValue = skillAction.HeroRebornInheritValue;
		if (skillAction.RebornOption == SkillRebornOption.RebornWithTurnDuration)
		{
			// The reborn hero stays only this long.
			outputData.RebornTimeExist = skillAction.TimeHeroSummonExist;
		}
		outputData.EffectId = skillAction.EffectRebornId;
		var maxHP = input.FixedTarget != null ? input.FixedTarget.GetTotalHP () : 0;
		outputData.Value = SkillHelper.GetStatValue (skillAction.StatValueType, skillAction.StatValue, maxHP);
		input.CallBack.Invoke (outputData);
	}

	public override void ExecuteStateEffect (SkillInputData input, MasterSkillStateEffect skillStateEffect)
	{
	
	}
}
