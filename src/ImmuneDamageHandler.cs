using JsonFx.Json;
using UnityEngine;

public class ImmuneDamageHandler : SkillActionHandler
{
    public ImmuneDamageHandler()
    {
    }

	public override void Execute (SkillInputData input, MasterSkillAction skillAction)
	{
	
	}

	// Implement here for State Effect
	public override void ExecuteStateEffect (SkillInputData input, MasterSkillStateEffect skillStateEffect)
	{
		// The kinds of attack the hero becomes immune to, as the buff service reads them from
		// ImmuneDamage.
		var output = Service<BuffBattleService>.Instance.GetBuffsImmuneControlEffect (skillStateEffect);
		SkillOutputData outputData = new SkillOutputData ();
		outputData.SkillStateType = skillStateEffect.StateType;
		outputData.ControllEffect = output;
		input.CallBack.Invoke (outputData);
	}
}
