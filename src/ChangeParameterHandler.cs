using JsonFx.Json;
using UnityEngine;

public class ChangeParameterHandler : SkillActionHandler
{
    public ChangeParameterHandler()
    {
    }

	public override void Execute (SkillInputData input, MasterSkillAction skillAction)
	{
	
	}

	// Implement here for State Effect
	public override void ExecuteStateEffect (SkillInputData input, MasterSkillStateEffect skillStateEffect)
	{
		// A percent change is taken of the target's own parameter (20% of 500 Def gives 100); a
		// debuff lowers the parameter by that amount.
		var output = Service<BuffBattleService>.Instance.GetBuffsControlEffect (skillStateEffect);
		SkillOutputData outputData = new SkillOutputData ();
		outputData.SkillStateType = skillStateEffect.StateType;
		outputData.ControllEffect = output;
		outputData.BuffType = skillStateEffect.StateEffectType;
		outputData.ParameterType = skillStateEffect.ParameterType;
		outputData.StatValueType = skillStateEffect.StatValueType;
		var dependValue = input.FixedTarget != null ? SkillHelper.GetStatValue (input.FixedTarget, skillStateEffect.ParameterType) : 0;
		var value = SkillHelper.GetStatValue (skillStateEffect.StatValueType, skillStateEffect.StatValue, dependValue);
		outputData.Value = skillStateEffect.StateEffectType == BuffType.Debuff ? -value : value;
		input.CallBack.Invoke (outputData);
	}
}
