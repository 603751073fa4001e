/// <summary>
/// SKP points and save days for a rush difficulty and rank.
/// </summary>
public class SKPRewardInRush : BaseModel
{
    public CastleRushDifficulty Difficulty { get; set; }

    public CastleRushRank Rank { get; set; }

    public int Point { get; set; }

    public int SaveDays { get; set; }
}
