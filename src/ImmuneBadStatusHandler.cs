using JsonFx.Json;
using UnityEngine;

public class ImmuneBadStatusHandler : SkillActionHandler
{
    public ImmuneBadStatusHandler()
    {
    }

	public override void Execute (SkillInputData input, MasterSkillAction skillAction)
	{
	
	}

	// Implement here for State Effect
	public override void ExecuteStateEffect (SkillInputData input, MasterSkillStateEffect skillStateEffect)
	{
		// The bad statuses the hero becomes immune to, as the buff service reads them from
		// ImmuneBadStatus.
		var output = Service<BuffBattleService>.Instance.GetBuffsImmuneControlEffect (skillStateEffect);
		SkillOutputData outputData = new SkillOutputData ();
		outputData.SkillStateType = skillStateEffect.StateType;
		outputData.ControllEffect = output;
		input.CallBack.Invoke (outputData);
	}
}
