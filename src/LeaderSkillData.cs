/// <summary>
/// MasterLeaderSkill
/// </summary>
public class LeaderSkillData : BaseModel
{
    /// <summary>
    /// Leader skill bonuses for a rarity at a given favorite level.
    /// </summary>
    public LeaderSkillData() { }

    /// <summary>
    /// Rarity
    /// </summary>
    public RarityType Rarity { get; set; }

    /// <summary>
    /// Favorite Level
    /// </summary>
    public int Level { get; set; }

    /// <summary>
    /// Physic
    /// </summary>
    public int Physic { get; set; }

    /// <summary>
    /// Magic
    /// </summary>
    public int Magic { get; set; }

    /// <summary>
    /// Defence
    /// </summary>
    public int Defence { get; set; }

    /// <summary>
    /// Support
    /// </summary>
    public int Support { get; set; }

    /// <summary>
    /// Balance bonus, next to the physic, magic, defence and support values.
    /// </summary>
    public int Balance { get; set; }
}
