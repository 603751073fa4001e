/*
 * Reports, for a state effect, the immune control effects found by BuffBattleService, tagged with
 * the effect's state type, by invoking the input's callback.
 */
using JsonFx.Json;
using UnityEngine;

public class ImmuneReflectDamageHandler : SkillActionHandler
{
    public ImmuneReflectDamageHandler()
    {
    }

	public override void Execute (SkillInputData input, MasterSkillAction skillAction)
	{
	
	}

	// Implement here for State Effect
	public override void ExecuteStateEffect (SkillInputData input, MasterSkillStateEffect skillStateEffect)
	{
		var output = Service<BuffBattleService>.Instance.GetBuffsImmuneControlEffect (skillStateEffect);
		SkillOutputData outputData = new SkillOutputData ();
		outputData.SkillStateType = skillStateEffect.StateType;
		// Value keeps its default of zero; only the state type and the control list are filled.
		outputData.ControllEffect = output;
		input.CallBack.Invoke (outputData);
	}
}
