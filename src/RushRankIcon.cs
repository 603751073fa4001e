/// <summary>
/// Maps a rush rank to its icon.
/// </summary>
public class RushRankIcon : BaseModel
{
    public CastleRushRank Rank { get; set; }

    public long Icon { get; set; }
}
