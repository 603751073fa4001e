/// <summary>
/// Reward package for a rush difficulty and rank.
/// </summary>
public class RewardInRush : BaseModel
{
    public CastleRushDifficulty Difficulty { get; set; }

    public CastleRushRank Rank { get; set; }

    public long RewardPackageId { get; set; }
}
