/*
 * Requests castle rush ranking boards. The two guild-board requests send no parameters and differ
 * only in their command. The member-board request sends a guild id. GetGuildRankResponse reads
 * guild entries from the rankingBoard key, and GetMemberRankResponse reads member entries from a
 * key of the same name.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class GetGuildRankLastWeekRequest : SocketRequest
{
    public override Dictionary<string, object> GetParam()
    {
        return new Dictionary<string, object>();
    }
    public override SubCmd GetCommand()
    {
        return SubCmd.CASTLE_RUSH_GET_WEEKLY_GUILD_BOARD;
    }
}

public class GetGuildRankRequest : SocketRequest
{
    public override Dictionary<string, object> GetParam()
    {
        return new Dictionary<string, object>();
    }
    public override SubCmd GetCommand()
    {
        return SubCmd.CASTLE_RUSH_GET_DAILY_GUILD_BOARD;
    }
}
/// <summary>
/// Reads only the rankingBoard list, so nothing in it records whether the daily board or the weekly
/// board was asked for.
/// </summary>
public class GetGuildRankResponse : ApiResponse
{
    public List<CastleRushGuildRankInfo> ListRank { get; private set; }

    public override void ParseData(Dictionary<string, object> data)
    {
        ListRank = Parser.GetListModel<CastleRushGuildRankInfo>(data, "rankingBoard");
    }
}
public class GetMemberRankRequest : SocketRequest
{
    public long GuildId { get; set; }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        // Only the member board takes a guild id; both guild boards send an empty dictionary.
        param.Add("guildId", GuildId);
        return param;
    }
    public override SubCmd GetCommand()
    {
        return SubCmd.CASTLE_RUSH_GET_MEMBER_BOARD;
    }
}
public class GetMemberRankResponse : ApiResponse
{
    public List<CastleRushMemberRankInfo> ListRank { get; private set; }

    public override void ParseData(Dictionary<string, object> data)
    {
        ListRank = Parser.GetListModel<CastleRushMemberRankInfo>(data, "rankingBoard");
    }
}
