/// <summary>
/// Base data shared by MasterSkillActive and MasterSkillPassive: name, description, cooldown and
/// icon id, all set privately.
/// </summary>
public class MasterSkillBase : MasterModel
{
    public MasterSkillBase()
    {
    }

    public string Name { get; private set; }

    public string Description { get; private set; }

    public float Cooldown { get; private set; }

    public long IconId { get; private set; }
}
