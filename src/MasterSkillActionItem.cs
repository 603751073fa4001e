/// <summary>
/// Skill action id with a rate, resolving its master action on demand.
/// </summary>
public class MasterSkillActionItem : BaseModel
{
    public long ActionId { get; private set; }

    public float Rate { get; private set; }

    /// <summary>
    /// Filled on the first SkillAction read; if the lookup yields null, it is retried on each read.
    /// </summary>
    MasterSkillAction _skillAction;
    public MasterSkillAction SkillAction
    {
        get
        {
            if (_skillAction == null)
            {
                _skillAction = DataService<long, MasterData>.Instance.Get<MasterSkillAction>(ActionId);
            }

            return _skillAction;
        }
    }
}
