/*
 * Declares skill engine types: enums for damage conditions, which side a check applies to, death
 * side and duration kind, a command with one Execute call, and ISkillEngine. The engine first
 * picks targets for active or passive skills. It checks a skill component's conditions and then
 * applies a skill, a sub skill, a passive or a state effect. Each of these hands its outcome to an
 * Action<SkillOutputData> callback instead of returning it.
 */
using System.Collections.Generic;
using System;

public enum ConditionDamageDefault
{
	None = 0,
	BadStatus = 1,
	HeroType = 2,
	Hero = 3,
	HeroEnemy = 4
}

public enum ConditionCheckSubject
{
	Target,
	Caster
}

public enum DeadSide
{
	None,
	Self,
	AllyDead,
	EnemyDead
}

public enum DurationType
{
	Times,
	HeroTurn,
	OverallTurn,
	Infinity
}

/// <summary>
/// A single Execute with no arguments or result, so each command carries its own state.
/// </summary>
public interface ISkillCommand
{
	void Execute();
}

public interface ISkillEngine
{
	/// <summary>
	/// isPickPanel defaults to false; the result is the list of heroes the active skill targets.
	/// </summary>
	List<HeroBattleViewModel> GetTargetSkillActive(LeaderBattleViewModel caster, SkillBattle skillBattle, bool isPickPanel = false);

	List<HeroBattleViewModel> GetTargetSkillPassive(LeaderBattleViewModel caster, SkillBattlePassive skillBattlePassive);

	/// <summary>
	/// Takes the condition list that CheckSkillComponentCondition returns, with a HandleSkillType
	/// for the mode, and reports the result through the callback.
	/// </summary>
	void HandleSkill(LeaderBattleViewModel caster, HeroBattleViewModel target, MasterSkillActive skill, List<TargetCondition> targetsCondition, HandleSkillType handleSkillType, Action<SkillOutputData> callBack);

	void HandleSkillSub(LeaderBattleViewModel caster, MasterSkillActive skill, Action<SkillOutputData> callBack);

	/// <summary>
	/// Unlike HandleSkill, the passive call takes a target list after the callback, such as one
	/// from GetTargetSkillPassive.
	/// </summary>
	void HandleSkillPassive(LeaderBattleViewModel caster, MasterSkillPassive skillPassive, Action<SkillOutputData> callBack, List<HeroBattleViewModel> targets);

	List<TargetCondition> CheckSkillComponentCondition(LeaderBattleViewModel caster, MasterSkillComponent skillComponent);

	void HandleStateEffect(LeaderBattleViewModel caster, MasterSkillStateEffect masterStateEffect, HeroBattleViewModel target, Action<SkillOutputData> callBack);
}
