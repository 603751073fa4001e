/*
 * A passive skill with its own target selection, trigger limit, execute time and action list. On
 * first read, MasterTargetConditions resolves the TargetConditions ids into MasterSkillCondition
 * objects through DataService and skips null results. ResetCache clears that cache so the next
 * read rebuilds it.
 */
using System.Collections.Generic;

public class MasterSkillPassive : MasterSkillBase
{
    private List<MasterSkillCondition> _masterTargetConditions;

    public MasterSkillPassive()
    {
    }

    /// <summary>
    /// The properties through ExecuteTime have public setters; those from DeadSide on are set
    /// privately.
    /// </summary>
    public TargetSelectionType TargetSelectionType { get; set; }

    public SkillNumberTarget SkillNumberTarget { get; set; }

    public List<long> TargetConditions { get; set; }

    public bool IsLimitTimes { get; set; }

    // Giới hạn số lần trigger trong 1 battle
    public int LimitTimes { get; set; }

    // Khi nào thì execute
    public PassiveExecuteTimeType ExecuteTime { get; set; }

    public DeadSide DeadSide { get; private set; }

    public List<MasterSkillActionItem> Actions { get; private set; }

    public bool CanResetInNewWave { get; private set; }


    public bool IsUseForAttackNormal { get; private set; }

    public override void ResetCache()
    {
        base.ResetCache();
        _masterTargetConditions = null;
    }

    /// <summary>
    /// Returns the cached list object itself, and its count can be below that of TargetConditions
    /// when lookups return null.
    /// </summary>
    public List<MasterSkillCondition> MasterTargetConditions
    {
        get
        {
            if (_masterTargetConditions == null)
            {
                _masterTargetConditions = new List<MasterSkillCondition>();
                foreach (var item in TargetConditions)
                {
                    var subSkillComponent = DataService<long, MasterData>.Instance.Get<MasterSkillCondition>(item);
                    if (subSkillComponent != null)
                    {
                        _masterTargetConditions.Add(subSkillComponent);
                    }
                }
            }

            return _masterTargetConditions;
        }
    }
}
