/*
 * Requests one page of the arena leaderboard for a given rank type and reads the listed player
 * records.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class LeaderBoardRequest:SocketRequest{
    /// <summary>
    /// Defaults to the name of ArenaTabType.Rank, and is sent as a string rather than as the enum.
    /// </summary>
    public string RankType = ArenaTabType.Rank.ToString();
    public int Page;

    public override SubCmd GetCommand()
    {
        return SubCmd.ARENA_LEADER_BOARD;
    }
    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object>();
        param.Add ("rankType", RankType);
        param.Add ("page", Page);
        return param;
    }
}
public class LeaderBoardResponse:ApiResponse{
    public List<UserPlayerArena> UserPlayerArenas;
    /// <summary>
    /// ParseData does not set UserId, so it holds only what a caller assigns.
    /// </summary>
    public long UserId { get; set; }
    public override void ParseData (Dictionary<string, object> data)
    {
        UserPlayerArenas = Parser.GetListModel<UserPlayerArena> (data, "userPlayerArenas");        
    }
}
