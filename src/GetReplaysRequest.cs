/*
 * Fetches stored arena battle replays by id: the request sends the id list, and the response reads
 * UserBattleReplay models from userBattleReplays.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class BattleReplayItem : BaseModel
{
    public string BattleReplayId { get; set; }
}

public class GetReplaysRequest:SocketRequest{
    public List<string> ListId { get; set; }

    public override SubCmd GetCommand()
    {
        return SubCmd.ARENA_GET_REPLAYS;
    }
    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object>();
        // The string ids are converted by Parser.ConvertListValue before being placed under
        // battleReplayIds.
        param.Add ("battleReplayIds", Parser.ConvertListValue(ListId));
        return param;
    }
}
public class GetReplaysResponse:ApiResponse{
    public List<UserBattleReplay> Replays{get;set;}
    public override void ParseData (Dictionary<string, object> data)
    {
        Replays = Parser.GetListModel<UserBattleReplay> (data, "userBattleReplays");     
    }
}
