/// <summary>
/// Master data for Hero RankUP required data
/// 000000 1    char*   gold, yellow, purple, pep, mint
/// 00000C 2    INT32   gold
/// 000010 3    INT64   misc_required
/// </summary>
public class HeroRankUpRequired : BaseModel
{
    /// <summary>
    /// Gold and the misc item needed to rank a hero up to Rarity.
    /// </summary>
    public HeroRankUpRequired() { }

    /// <summary>
    /// Rank up to
    /// </summary>
    public RarityType Rarity { get; private set; }

    /// <summary>
    /// Current gold neeed to rank up
    /// 00000C 2    INT32   gold
    /// </summary>
    public int Gold { get; private set; }

    /// <summary>
    /// MiscId required
    /// 000010 3    INT64   misc_required
    /// </summary>
    public long MiscRequired { get; private set; }
}
