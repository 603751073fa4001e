/// <summary>
/// Holds one guild's row in the castle rush guild ranking: its rank, avatar, name and score.
/// </summary>
[FirstLetterLowercase]
public class CastleRushGuildRankInfo: BaseModel
{
    public CastleRushGuildRankInfo()
    { }

    public int Rank
    {
        set; get;
    }

    public long Avatar
    {
        set; get;
    }

    public string Name
    {
        set; get;
    }

    public long Score
    {
        set; get;
    }
}
