/// <summary>
/// Per-rarity multipliers for defense, physical attack, magical attack, balance and support.
/// </summary>
public class MasterMultiSkillSetting : BaseModel
{
    public RarityType RarityType { get; set; }

    public float Defense { get; set; }

    public float PAtk { get; set; }

    public float MAtk { get; set; }

    public float Balance { get; set; }

    public float Support { get; set; }
}
