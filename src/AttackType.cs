/// <summary>
/// Names two basic attacks, Atk1 and Atk2, and five skills, Skill1 to Skill5.
/// </summary>
public enum AttackType
{
    Atk1,
    Atk2,
    Skill1,
    Skill2,
    Skill3,
    Skill4,
    Skill5
}
