/*
 * Builds output for a state effect from three things: the immune control effects BuffBattleService
 * reports, the effect's state type and its stat value. It then passes the output to the input's
 * callback.
 */
using JsonFx.Json;
using UnityEngine;

public class ImmuneNumberDamageHandler : SkillActionHandler
{
    public ImmuneNumberDamageHandler()
    {
    }

	public override void Execute (SkillInputData input, MasterSkillAction skillAction)
	{
	
	}

	public override void ExecuteStateEffect (SkillInputData input, MasterSkillStateEffect skillStateEffect)
	{
		var output = Service<BuffBattleService>.Instance.GetBuffsImmuneControlEffect (skillStateEffect);
		SkillOutputData outputData = new SkillOutputData ();
		outputData.SkillStateType = skillStateEffect.StateType;
		outputData.ControllEffect = output;
		// The other two immune handlers here leave Value at its default, but this one also copies
		// the effect's stat value.
		outputData.Value = skillStateEffect.StatValue;
		input.CallBack.Invoke (outputData);
	}
}
