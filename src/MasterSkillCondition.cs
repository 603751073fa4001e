/// <summary>
/// One skill condition: its type; the hero type, hero category, formation line or stat it checks;
/// and a compare type with a value and a value type. It is data only, with every setter private.
/// </summary>
public class MasterSkillCondition : MasterModel
{
    public MasterSkillCondition()
    {
    }

    public string Name { get; private set; }

    public string Description { get; private set; }

    public SkillConditionType SkillConditionType { get; private set; }

    public HeroType HeroType { get; private set; }

    public long HeroCategoryId { get; private set; }

    public FormationLineType FormationLineType { get; private set; }

    public StatType StatType { get; private set; }

    public SkillCompareType SkillCompareType { get; private set; }

    public int Value { get; private set; }

    public StatValueType StatValueType { get; private set; }
}
