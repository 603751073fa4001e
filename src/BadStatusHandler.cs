using JsonFx.Json;
using UnityEngine;

public class BadStatusHandler : SkillActionHandler
{
    public BadStatusHandler()
    {
    }

	public override void Execute (SkillInputData input, MasterSkillAction skillAction)
	{
	
	}

	// Implement here for State Effect
	public override void ExecuteStateEffect (SkillInputData input, MasterSkillStateEffect skillStateEffect)
	{
		// The control effect of the bad status goes with its value (the damage of a bleed, burn or
		// poison), kept in units or percent as the master data says.
		var output = Service<BuffBattleService>.Instance.GetBuffsControlEffect (skillStateEffect);
		SkillOutputData outputData = new SkillOutputData ();
		outputData.SkillStateType = skillStateEffect.StateType;
		outputData.ControllEffect = output;
		outputData.BuffType = skillStateEffect.StateEffectType;
		outputData.StatValueType = skillStateEffect.StatValueType;
		outputData.Value = skillStateEffect.StatValue;
		outputData.IgnoreDef = skillStateEffect.IgnoreDef;
		input.CallBack.Invoke (outputData);
	}
}
