using System.Collections.Generic;
using System.Linq;
using JsonFx.Json;
using UnityEngine;

public class AttackActionHandler : SkillActionHandler
{
    public AttackActionHandler()
    {
    }

	/// <summary>
	/// The damage of one hit on the target. A default damage whose condition the target meets is
	/// taken as it is. Otherwise a percent StatValue is taken of the stat StatType names on the
	/// caster or the target (ObjectiveParameter), or of the caster's attack when no stat is named
	/// (150% of 400 Patk gives 600); a unit StatValue is added to the caster's attack. A damage
	/// bonus that passes its roll then adds its percent. Def and immunities are left to the target
	/// that takes the damage; IgnoreDef and IgnoreImmuneDamage say whether their rolls passed.
	/// </summary>
	public override void Execute (SkillInputData input, MasterSkillAction skillAction)
	{
		var battle = BattleManager.Instance.battleViewModel;
		var caster = input.Caster;
		var target = input.FixedTarget;
		SkillOutputData outputData = new SkillOutputData ();
		outputData.Sink = target;
		outputData.SkillAction = skillAction;
		outputData.SkillComponent = input.Skill != null ? input.Skill.SkillComponent : null;
		outputData.IsSelectMoreTarget = input.IsSelectMoreTarget;
		outputData.NumberTarget = input.NumberTarget;
		outputData.AttackParameterType = skillAction.AttackParameterType;
		outputData.DamageType = skillAction.AttackParameterType == AttackParameterType.MagicAtk ? SkillDamageType.MAtk : SkillDamageType.PAtk;

		int value;
		if (skillAction.IsDamageDefault && IsConditionDamageDefault (skillAction, target))
		{
			outputData.IsDamageDefault = true;
			value = skillAction.DamageDefault;
		}
		else
		{
			if (skillAction.StatValueType == StatValueType.Percent)
			{
				var objective = skillAction.ObjectiveParameter == ObjectiveParameter.Target && target != null ? target : caster;
				var dependValue = skillAction.StatType != StatType.None
					? SkillHelper.GetStatValue (objective, skillAction.StatType)
					: caster.GetTotalAtk (0, outputData.DamageType);
				value = SkillHelper.GetStatValue (StatValueType.Percent, skillAction.StatValue, dependValue);
			}
			else
			{
				value = caster.GetTotalAtk (skillAction.StatValue, outputData.DamageType);
			}

			if (skillAction.DamageBonus != null && skillAction.DamageBonus.Value != 0 &&
			    battle.GetRate () <= skillAction.DamageBonus.Probability)
			{
				value += (int)(value * skillAction.DamageBonus.Value / 100);
			}
		}

		outputData.Value = Mathf.Max (0, value);
		outputData.IgnoreDef = battle.GetRate () <= skillAction.IgnoreDefChance;
		outputData.IgnoreImmuneDamage = battle.GetRate () <= skillAction.IgnoreImmuneDamageChance;
		input.CallBack.Invoke (outputData);
	}

	public override void ExecuteStateEffect (SkillInputData input, MasterSkillStateEffect skillStateEffect)
	{
	
	}

	/// <summary>
	/// Whether the default damage applies to the target: always with no condition; with BadStatus
	/// when the target carries that bad status (All: any); with HeroType when the target is of that
	/// type; with Hero or HeroEnemy when the target's hero is one of HeroesId or HeroesEnemyId.
	/// </summary>
	private static bool IsConditionDamageDefault (MasterSkillAction skillAction, HeroBattleViewModel target)
	{
		switch (skillAction.ConditionDamageDefault)
		{
			case ConditionDamageDefault.None:
				return true;
			case ConditionDamageDefault.BadStatus:
				return target != null && target.ListBuffs.Any (x => x.Master.StateType == SkillStateType.BadStatus &&
					(skillAction.BadStatusType == BadStatusType.All || x.Master.BadStatusType == skillAction.BadStatusType));
			case ConditionDamageDefault.HeroType:
				return target != null && target.Hero != null && target.Hero.Master.Type == skillAction.HeroType;
			case ConditionDamageDefault.Hero:
				return target != null && target.Hero != null && skillAction.HeroesId != null &&
					skillAction.HeroesId.Contains (target.Hero.Master.Id);
			case ConditionDamageDefault.HeroEnemy:
				return target != null && target.Hero != null && skillAction.HeroesEnemyId != null &&
					skillAction.HeroesEnemyId.Contains (target.Hero.Master.Id);
		}
		return false;
	}
}
