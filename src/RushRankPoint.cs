/// <summary>
/// Rush rank with its From–To point span and icon.
/// </summary>
public class RushRankPoint : BaseModel
{
    public CastleRushRank Rank { get; set; }

    public long From { get; set; }

    public long To { get; set; }

    public long Icon { get; set; }
}
