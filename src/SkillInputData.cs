/*
 * Holds the data passed into skill handlers. SkillInputData bundles the caster, the skill, a fixed
 * target and the callback that receives SkillOutputData. SelectTarget carries target-selection
 * settings, and TargetCondition pairs one target with a flag.
 */
using System;
using System.Collections.Generic;


/// <summary>
/// Define input that help to get output from SKILL actions.
/// </summary>
public class SelectTarget
{
    public SelectTarget()
    {
    }

	public TargetSelectionType TargetSelectionType{ get; set;}

    public SkillNumberTarget SkillNumberTarget { get; set; }

	public List<MasterSkillCondition> MasterTargetConditions { get; set; }

	public SkillDataDetail SkillDataDetail { get; set; }

    public bool IsPickForPanel { get; set; }

    public StatType StatTypeForSort { get; set; }
}

public class TargetCondition
{
    public TargetCondition()
    {
    }

	public HeroBattleViewModel Target { get; set; }

    public bool IsUseActionTrue { get; set; }
}

public class SkillInputData
{
	public LeaderBattleViewModel Caster;
	public MasterSkillActive Skill;
	public MasterSkillPassive SkillPassive;
	public MasterSkillStateEffect SkillStateEffect;
	/// <summary>
	/// Handlers return their results through this delegate instead of a return value, and the
	/// immune handlers invoke it with no null check.
	/// </summary>
	public Action<SkillOutputData> CallBack;
    public HeroBattleViewModel FixedTarget;
    public List<MasterSkillAction> ListSkillAction;
    public bool IsSelectMoreTarget;
    public int NumberTarget;

    public SkillInputData()
    {
    }

	/// <summary>
	/// Each of the two constructors sets only one of Skill and SkillPassive and leaves the other
	/// null. SkillStateEffect, ListSkillAction and the target count must be assigned afterwards.
	/// </summary>
	public SkillInputData(LeaderBattleViewModel caster, MasterSkillActive skill, Action<SkillOutputData> callBack, HeroBattleViewModel fixedTarget)
	{
		Caster = caster;
		Skill = skill;
		CallBack = callBack;
        FixedTarget = fixedTarget;
	}

	public SkillInputData(LeaderBattleViewModel caster, MasterSkillPassive skillPassive, Action<SkillOutputData> callBack, HeroBattleViewModel fixedTarget)
	{
		Caster = caster;
		SkillPassive = skillPassive;
		CallBack = callBack;
        FixedTarget = fixedTarget;
	}
}
