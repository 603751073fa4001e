/*
 * Reports a finished arena battle by sending the session id, enemy id and result string. It then
 * reads back the player's updated arena record together with point and honor totals.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class ArenaResultRequest:SocketRequest{
    public long ArenaSessionId;
    public string Result;
    public long EnemyId;
    public override SubCmd GetCommand()
    {
        return SubCmd.ARENA_FINISHED_BATTLE;
    }
    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        // Keys are camelCase wire names, and Result goes out as the string the caller set.
        param.Add("arenaSessionId", ArenaSessionId);
        param.Add("enemyId", EnemyId);
        param.Add("result", Result);
        return param;
    }
}
public class ArenaResultResponse : ApiResponse
{
    public UserPlayerArena UserPlayerArena { get; set; }
    public int Point { get; set; }
    public int Honor { get; set; }

    public override void ParseData(Dictionary<string, object> data)
    {
        UserPlayerArena = Parser.GetModel<UserPlayerArena>(data, "userPlayerArena");
        // Point and Honor both pass 0 as their default argument.
        Point = Parser.GetInt(data, "point", 0);
        Honor = Parser.GetInt(data, "honor", 0);
    }
}
