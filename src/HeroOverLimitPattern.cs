/// <summary>
/// Master Hero OverLimit pattern master class
///000000 1    char*    yellow,purple,pep,mint
///00000C 2    INT64    time1
///000014 3    INT64    time2
///00001C 4    INT64    time3
///000024 5    INT64    time4
///00002C 6    INT64    time5
/// </summary>
public class HeroOverLimitPattern : BaseModel
{
    /// <summary>
    /// Slots start at -1 rather than 0, which tells an unset slot apart from a slot whose value is
    /// 0.
    /// </summary>
    public HeroOverLimitPattern()
    {
        MaterialRarity = RarityType.One;
        Time1 = -1;
        Time2 = -1;
        Time3 = -1;
        Time4 = -1;
        Time5 = -1;
    }

    /// <summary>
    /// Hero Rarity
    /// 000000 1    char*    yellow,purple,pep,mint
    /// </summary>
    public RarityType MaterialRarity { get; private set; }

    /// <summary>
    /// slot1
    /// 00000C 2    INT64    time1
    /// </summary>
    public long Time1 { get; private set; }

    /// <summary>
    /// slot2
    /// 000014 3    INT64    time2
    /// </summary>
    public long Time2 { get; private set; }

    /// <summary>
    /// slot3
    /// 00001C 4    INT64    time3
    /// </summary>
    public long Time3 { get; private set; }

    /// <summary>
    /// slot4
    /// 000024 5    INT64    time4
    /// </summary>
    public long Time4 { get; private set; }

    /// <summary>
    /// slot5
    /// 00002C 6    INT64    time5
    /// </summary>
    public long Time5 { get; private set; }
}
