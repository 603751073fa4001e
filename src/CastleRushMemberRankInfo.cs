/// <summary>
/// Holds one member's row in a guild's castle rush ranking. CastleRushService overwrites Rank with
/// the list position after fetching.
/// </summary>
[FirstLetterLowercase]
public class CastleRushMemberRankInfo: BaseModel
{
    public CastleRushMemberRankInfo()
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

    public long UserId
    {
        set; get;
    }

    public bool Joined
    {
        set; get;
    }
}
