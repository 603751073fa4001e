using JsonFx.Json;
using UnityEngine;

public class BuffStatusHandler : SkillActionHandler
{
    public BuffStatusHandler()
    {
    }

	public override void Execute (SkillInputData input, MasterSkillAction skillAction)
	{
	
	}

	// Implement here for State Effect
	public override void ExecuteStateEffect (SkillInputData input, MasterSkillStateEffect skillStateEffect)
	{
		// The control effect of the buff status goes with its value (the damage increase or
		// reduction, the heal or reflect rate...) and the percent of it left when it finishes.
		var output = Service<BuffBattleService>.Instance.GetBuffsControlEffect (skillStateEffect);
		SkillOutputData outputData = new SkillOutputData ();
		outputData.SkillStateType = skillStateEffect.StateType;
		outputData.BuffStatusType = skillStateEffect.BuffStatusType;
		outputData.ControllEffect = output;
		outputData.BuffType = skillStateEffect.StateEffectType;
		outputData.StatValueType = skillStateEffect.StatValueType;
		outputData.Value = skillStateEffect.StatValue;
		outputData.ValueWhenFinish = skillStateEffect.PercentValueWhenFinish;
		input.CallBack.Invoke (outputData);
	}
}
