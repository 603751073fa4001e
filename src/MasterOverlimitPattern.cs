/// <summary>
/// Pattern holds the pattern_1 column for HeroId.
/// </summary>
public class MasterOverlimitPattern: BaseModel
{
    public MasterOverlimitPattern() { }

    /// <summary>
    /// 000000	1	INT32	player_hero_id
    /// </summary>
    public long HeroId { get; set; }

    /// <summary>
    /// 00000C	4	INT32	pattern_1
    /// for next
    /// </summary>
    public CustomHeroPattern Pattern { get; set; }
}
