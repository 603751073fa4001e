/*
 * Submits a castle rush result with start time, damage, helper flag and boss level, then reads the
 * guild score from the reply.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class SubmitResultRequest : SocketRequest
{
    public long StartTime
    {
        get;
        set;
    }
    public long Damaged
    {
        get;
        set;
    }
    public bool SummonFriendHelper
    {
        get;
        set;
    }
    public int BossLevel;
    public override Dictionary<string, object> GetParam()
    {
        // The collection initializer adds all four keys in one expression; BossLevel is a public
        // field, while the other three are properties.
        Dictionary<string, object> param = new Dictionary<string, object>()
        {
            { "startTime", StartTime },
            { "damaged", Damaged },
            { "summonFriendHelper", SummonFriendHelper },
            {"bossLevel", BossLevel }
        };
        return param;
    }
    public override SubCmd GetCommand()
    {
        return SubCmd.CASTLE_RUSH_SUBMIT_RESULT;
    }
}
public class SubmitResultResponse : ApiResponse
{
    public long GuildScore { get; private set; }

    public override void ParseData(Dictionary<string, object> data)
    {
        // Passes 0 as the default argument for the score.
        GuildScore = Parser.GetLong (data, "guildScore", 0);
    }
}
