/// <summary>
/// Skill handling modes, passed to ISkillEngine.HandleSkill.
/// </summary>
public enum HandleSkillType
{
    None,
    Normal,
    Summon
}
