/*
 * Carries a skill handler's result back through the input callback. One class holds fields for
 * action effects, such as the target, sources, damage, reborn and summon data. It also holds
 * fields for state effects, such as the state type, control effects, buff and removal settings.
 * The immune handlers fill only the state type, the control effects and, in one case, Value.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Define output for get from SKILL STATE EFFECT
/// </summary>
public class SkillOutputData
{
    //Action Effect By Slot
    public HeroBattleViewModel Sink;
	public List<HeroBattleViewModel> ListSource;
    public MasterSkillComponent SkillComponent;
    public MasterSkillAction SkillAction;
    public AttackParameterType AttackParameterType;
    public SkillDamageType DamageType;
    public bool IsSelectMoreTarget;
    public int NumberTarget;
    public int Value;
    public bool IgnoreDef;
    public bool IgnoreImmuneDamage;
    public bool IsDamageDefault;
    public long EffectId;
    public bool UsedToChangeFormation;
    public SkillRebornType RebornType;
    public SkillRebornOption RebornOption;
    public HeroInitType HeroType;
    public int RebornTimeExist;
    public MasterHeroSummon RebornHero;
    public List<MasterHeroSummon> MasterHeroSummons;
    public int TimeHeroSummonExist;
    public int HeroRebornInheritValue;
    public long SkillStateEffectID;

    //SkillStateEffectTurnData
    public SkillStateType SkillStateType;
    public SkillType SkillChanged;
    public BuffStatusType BuffStatusType;
    /// <summary>
    /// The immune handlers put here the list that BuffBattleService returns for the state effect.
    /// </summary>
    public List<BuffControlEffectType> ControllEffect;
    public StateEffectParameterType ParameterType;
    public StatValueType StatValueType;
    public RemoveType RemoveType;
    public BadStatusType RemoveBadStatusType;
    public BuffType BuffType;
    public int ValueWhenFinish;
    public SkillDamageType CasterDamageType;

    public SkillOutputData()
    {
    }

    /// <summary>
    /// Sets only the target, sources, component, damage type and value; every other field keeps its
    /// default of zero, false or null.
    /// </summary>
    public SkillOutputData(HeroBattleViewModel sink, List<HeroBattleViewModel> listSource, MasterSkillComponent skillComponent, SkillDamageType damageType, int value)
    {
        Sink = sink;
        ListSource = listSource;
        DamageType = damageType;
        Value = value;
        SkillComponent = skillComponent;
    }
}
