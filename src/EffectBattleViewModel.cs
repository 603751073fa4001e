/*
 * Extends the effect view model with one effect's battle context: caster, target, skill, pivot and
 * pause time, which only Init and Reset can set. The Init overloads differ in whether they write
 * the skill and the effect id, and a value an overload leaves out keeps what it held before. Reset
 * returns these to defaults and writes the observable PositionView, Type and EffectId, so it
 * throws if Bind has not run.
 */
using UnityEngine;
using System;

public class EffectBattleViewModel : EffectBattleViewModelBase
{
    public GameObject View { get; set; }
    public HeroBattleViewModel Caster { get; private set; }
    public HeroBattleViewModel Target { get; private set; }
    public HeroBattleAnimation HeroAnimation { get; private set; }
    public SkillBattle SkillBattle { get; private set; }
    public EffectPivotType PivotType { get; private set; }
    public Int64 PauseTime { get; private set; }

    public bool IsHideFrontground { get; set; }

    public EffectBattleViewModel(string id) : base(id)
    {
    }

    /// <summary>
    /// This overload stores no effect id, so EffectId keeps whatever value it already had.
    /// </summary>
    public void Init(HeroBattleViewModel caster, HeroBattleViewModel target, SkillBattle skillBattle, EffectPivotType pivotType = EffectPivotType.Hit, Int64 pauseTime = 0)
    {
        Caster = caster;
        Target = target;
        SkillBattle = skillBattle;
        PivotType = pivotType;
        PauseTime = pauseTime;
    }

    /// <summary>
    /// Leaves SkillBattle unchanged, so a skill from an earlier Init survives unless Reset ran in
    /// between.
    /// </summary>
    public void Init(HeroBattleViewModel caster, HeroBattleViewModel target, Int64 effectId, EffectPivotType pivotType = EffectPivotType.Hit, Int64 pauseTime = 0)
    {
        Caster = caster;
        Target = target;
        EffectId = effectId;
        PivotType = pivotType;
        PauseTime = pauseTime;
    }

    /// <summary>
    /// This overload sets the skill, the effect id and PauseTime together.
    /// </summary>
    public void Init(HeroBattleViewModel caster, HeroBattleViewModel target, SkillBattle skillBattle, Int64 effectId, EffectPivotType pivotType = EffectPivotType.Hit, Int64 pauseTime = 0)
    {
        Caster = caster;
        Target = target;
        SkillBattle = skillBattle;
        EffectId = effectId;
        PivotType = pivotType;
        PauseTime = pauseTime;
    }

    /// <summary>
    /// View and IsHideFrontground are not cleared here and keep their values across a reset.
    /// </summary>
    public void Reset()
    {
        Caster = null;
        Target = null;
        HeroAnimation = null;
        SkillBattle = null;
        // Reset uses Bottom, while every Init overload defaults to Hit, so a reset instance and a
        // freshly initialised one differ in pivot.
        PivotType = EffectPivotType.Bottom;
        PauseTime = 0;
        PositionView = Vector3.zero;
        Type = EffectBattleEnum.ImpactEffectBattleEnum;
        EffectId = 0;
    }
}
