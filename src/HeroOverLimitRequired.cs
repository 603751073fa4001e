/// <summary>
/// Master Hero OverLimit Required master class
/// 000000 1    INT32    method
/// 000004 2    INT32    yellow_player_required_count
/// 000008 3    INT32    purple_player_required_count
/// 00000C 4    INT32    pep_player_required_count
/// 000010 5    INT32    mint_player_required_count
/// 000014 6    INT32    yellow2_player_required_count
/// </summary>
public class HeroOverLimitRequired : BaseModel
{
    /// <summary>
    /// Rarity starts at RarityType.One and every Time count at 0, so a missing column means nothing
    /// is required.
    /// </summary>
    public HeroOverLimitRequired()
    {
        Rarity = RarityType.One;
        Time1 = 0;
        Time2 = 0;
        Time3 = 0;
        Time4 = 0;
        Time5 = 0;
    }

    /// <summary>
    /// Hero Rarity current
    /// 000000 1    INT32    method
    /// </summary>
    public RarityType Rarity { get; private set; }

    /// <summary>
    /// time1 required
    /// 000004 2    INT32    time1
    /// </summary>
    public int Time1 { get; private set; }

    /// <summary>
    /// time2 required
    /// 000008 3    INT32    time2
    /// </summary>
    public int Time2 { get; private set; }

    /// <summary>
    /// time3 required
    /// 00000C 4    INT32    time3
    /// </summary>
    public int Time3 { get; private set; }

    /// <summary>
    /// time4 required
    /// 000010 5    INT32    time4
    /// </summary>
    public int Time4 { get; private set; }

    /// <summary>
    /// time5 required
    /// 000014 6    INT32    time5
    /// </summary>
    public int Time5 { get; private set; }
}
