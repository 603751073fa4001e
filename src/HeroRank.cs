/// <summary>
/// example view hero rank
/// </summary>
[FirstLetterLowercase]
public class HeroRank : BaseModel
{
    /// <summary>
    /// Change is the rank delta for MasterHeroId.
    /// </summary>
    public HeroRank() { }

    /// <summary>
    /// Current master hero view rank
    /// </summary>
    public long MasterHeroId { get; set; }

    /// <summary>
    /// Is new
    /// </summary>
    public bool IsNew { get; set; }

    /// <summary>
    /// Rank change
    /// </summary>
    public long Change { get; set; }
}
