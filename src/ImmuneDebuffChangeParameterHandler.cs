/*
 * Turns a skill state effect into output carrying its state type and the immune control effects
 * that BuffBattleService reports, then returns it through the input's callback.
 */
using JsonFx.Json;
using UnityEngine;

public class ImmuneDebuffChangeParameterHandler : SkillActionHandler
{
    public ImmuneDebuffChangeParameterHandler()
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
		// Results reach the caller only through this call, so CallBack must be set beforehand.
		input.CallBack.Invoke (outputData);
	}
}
