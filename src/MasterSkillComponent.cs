/*
 * A skill component: how targets are picked, which condition ids apply, and two action lists,
 * ActionsTrue and ActionsFalse. On first read, SkillsCondition and MasterTargetConditions turn the
 * Conditions and TargetConditions id lists into MasterSkillCondition objects through DataService.
 * Ids that resolve to null are dropped, and both results are kept until ResetCache clears them.
 */
using System.Collections.Generic;

public class MasterSkillComponent : MasterModel
{
    private List<MasterSkillCondition> _skillsCondition;
    private List<MasterSkillCondition> _masterTargetConditions;

    public MasterSkillComponent()
    {
    }

    public string Name { get; private set; }

    public TargetSelectionType TargetSelectionType { get; private set; }

    public SkillNumberTarget SkillNumberTarget { get; private set; }

    public List<long> TargetConditions { get; private set; }

    public List<long> Conditions { get; private set; }

    public List<MasterSkillActionItem> ActionsTrue { get; private set; }

    public List<MasterSkillActionItem> ActionsFalse { get; private set; }

    public override void ResetCache()
    {
        base.ResetCache();
        _skillsCondition = null;
        _masterTargetConditions = null;
    }

    /// <summary>
    /// Built once from Conditions. Later reads return the same list object, so a caller's edits to
    /// it last until ResetCache.
    /// </summary>
    public List<MasterSkillCondition> SkillsCondition
    {
        get
        {
            if (_skillsCondition == null)
            {
                _skillsCondition = new List<MasterSkillCondition>();

                foreach (long item in Conditions)
                {
                    var skillCondition = DataService<long, MasterData>.Instance.Get<MasterSkillCondition>(item);
                    if (skillCondition != null)
                    {
                        _skillsCondition.Add(skillCondition);
                    }
                }
            }

            return _skillsCondition;
        }
    }

    /// <summary>
    /// Same pattern over TargetConditions; the list is shorter than the id list when some lookups
    /// return null.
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
