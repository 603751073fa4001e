using System;
using System.Collections.Generic;

/// <summary>
/// A passive skill in battle, made from its master data for the hero that holds it. It fires at the
/// time its master data names (start of battle, after the caster's attack, on death, when damaged,
/// or at any other check), at most LimitTimes times when IsLimitTimes.
/// </summary>
public class SkillBattlePassive : SkillBattleBase
{
    private int _timesUsed;

    public SkillBattlePassive(MasterSkillPassive masterSkill, LeaderBattleViewModel caster) : base(caster)
    {
        MasterSkill = masterSkill;
        SkillDataDetail = SkillEngine.Instance.GetSkillDataDetail(masterSkill);
    }

    public MasterSkillPassive MasterSkill { get; private set; }

    public bool CanUse
    {
        get { return !MasterSkill.IsLimitTimes || _timesUsed < MasterSkill.LimitTimes; }
    }

    /// <summary>
    /// A new wave gives the passive its uses back when its master data says so.
    /// </summary>
    public void ResetInNewWave()
    {
        if (MasterSkill.CanResetInNewWave)
        {
            _timesUsed = 0;
        }
    }

    private bool IsTime(PassiveExecuteTimeType time)
    {
        return MasterSkill.ExecuteTime == time && CanUse;
    }

    /// <summary>
    /// Runs the passive's actions on its targets; returns whether it fired.
    /// </summary>
    private bool Execute(List<HeroBattleViewModel> fixedTargets = null)
    {
        var targets = fixedTargets ?? SkillEngine.Instance.GetTargetSkillPassive(Caster, this);
        if (targets == null || targets.Count == 0)
        {
            return false;
        }
        _timesUsed++;
        SkillEngine.Instance.HandleSkillPassive(Caster, MasterSkill, output => ApplyOutput(output.Sink, output, false, true), targets);
        return true;
    }

    // The checks fire the passive of that time, then tell their ZipCallBack action they are done.

    public void CheckAndExcutePassiveWhenOther(Action onComplete)
    {
        StartPassiveOther();
        if (onComplete != null) onComplete();
    }

    public void CheckAndExcutePassiveWhenStartBattle(Action onComplete)
    {
        StartPassiveStartFirst();
        StartPassiveStartSecond();
        if (onComplete != null) onComplete();
    }

    public void CheckAndExcutePassiveWhenCasterAttackDone(Action onComplete, bool isAttackNormal = true)
    {
        StartPassiveCasterDone(isAttackNormal);
        if (onComplete != null) onComplete();
    }

    public void CheckAndExcutePassiveWhenDamaged(Action onComplete)
    {
        StartPasisveDamaged(null);
        if (onComplete != null) onComplete();
    }

    public void StartPassiveOther()
    {
        if (IsTime(PassiveExecuteTimeType.None))
        {
            Execute();
        }
    }

    /// <summary>
    /// First phase of the start of battle: the passives that change the caster itself.
    /// </summary>
    public void StartPassiveStartFirst()
    {
        if (IsTime(PassiveExecuteTimeType.StartBattle) && MasterSkill.TargetSelectionType == TargetSelectionType.Self)
        {
            Execute();
        }
    }

    public void StartPassiveStartSecond()
    {
        if (IsTime(PassiveExecuteTimeType.StartBattle) && MasterSkill.TargetSelectionType != TargetSelectionType.Self)
        {
            Execute();
        }
    }

    /// <summary>
    /// A passive used only for normal attacks stays quiet after an ultimate.
    /// </summary>
    public void StartPassiveCasterDone(bool isAttackNormal = true)
    {
        if (IsTime(PassiveExecuteTimeType.CasterAttackDone) && (isAttackNormal || !MasterSkill.IsUseForAttackNormal))
        {
            Execute();
        }
    }

    public void StartPasisveDamaged(HeroBattleViewModel target)
    {
        if (IsTime(PassiveExecuteTimeType.Damaged))
        {
            Execute();
        }
    }

    /// <summary>
    /// A death passive of the side that died; onResult says whether it brings its caster back.
    /// </summary>
    public void StartPassiveDeath(DeadSide deadSide, Action<bool> onResult = null)
    {
        var fired = IsTime(PassiveExecuteTimeType.Death) && MasterSkill.DeadSide == deadSide && Execute();
        if (onResult != null)
        {
            onResult(fired && SkillDataDetail.IsSkillReborn && deadSide == DeadSide.Self);
        }
    }

    public void StartPassiveDeathForSummonIllusion(DeadSide deadSide)
    {
        if (IsTime(PassiveExecuteTimeType.Death) && MasterSkill.DeadSide == deadSide)
        {
            Execute();
        }
    }

    /// <summary>
    /// Whether this passive would bring its caster back after its death.
    /// </summary>
    public bool CanRebornSelf()
    {
        return MasterSkill.ExecuteTime == PassiveExecuteTimeType.Death && MasterSkill.DeadSide == DeadSide.Self
            && SkillDataDetail.IsSkillReborn && CanUse;
    }
}
