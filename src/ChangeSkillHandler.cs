using JsonFx.Json;
using UnityEngine;

public class ChangeSkillHandler : SkillActionHandler
{
    public ChangeSkillHandler()
    {
    }

	public override void Execute (SkillInputData input, MasterSkillAction skillAction)
	{
	
	}

	// Implement here for State Effect
	public override void ExecuteStateEffect (SkillInputData input, MasterSkillStateEffect skillStateEffect)
	{
		// The skill the hero casts instead while the state stands.
		SkillOutputData outputData = new SkillOutputData ();
		outputData.SkillStateType = skillStateEffect.StateType;
		outputData.SkillChanged = skillStateEffect.SkillChanged;
		outputData.BuffType = skillStateEffect.StateEffectType;
		input.CallBack.Invoke (outputData);
	}
}
