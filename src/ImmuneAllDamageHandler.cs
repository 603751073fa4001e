/*
 * For a state effect, it asks the buff battle service for the immunity control effect and hands it
 * to the input's callback, along with the effect's state type; Execute does nothing.
 */
using JsonFx.Json;
using UnityEngine;

public class ImmuneAllDamageHandler : SkillActionHandler
{
    public ImmuneAllDamageHandler()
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
		outputData.ControllEffect = output;
		input.CallBack.Invoke (outputData);
	}
}
