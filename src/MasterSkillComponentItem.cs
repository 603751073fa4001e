/// <summary>
/// Skill component id with its action order.
/// </summary>
public class MasterSkillComponentItem : BaseModel
{
    public long ComponentId { get; private set; }

    public SkillActionOrder Order { get; private set; }
}
