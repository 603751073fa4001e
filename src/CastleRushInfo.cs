/// <summary>
/// Carries the castle rush state for the user and guild: join time, own and guild scores, the
/// master flag, and this and next week's difficulty.
/// </summary>
[FirstLetterLowercase]
public class CastleRushInfo: BaseModel
{
    public CastleRushInfo()
    {}

    public int JoinedTime
    {
        set; get;
    }
    
    public long MyScore
    {
        set; get;
    }
    
    public long GuildScore
    {
        set; get;
    }

    public bool IsMaster
    {
        set; get;
    }

    public CastleRushDifficulty Difficulty
    {
        set; get;
    }

    public CastleRushDifficulty NextWeekDifficulty
    {
        set; get;
    }
}
