/*
 * Requests castle rush info for one guild and, while parsing the reply, also stores the result on
 * the CastleRushService instance.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class GetCastleRushInfoRequest : SocketRequest
{
    public long GuildId { get; set; }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("guildId", GuildId);
        return param;
    }
    public override SubCmd GetCommand()
    {
        return SubCmd.CASTLE_RUSH_GET_INFO;
    }
}
public class GetCastleRushInfoResponse : ApiResponse
{
    public CastleRushInfo CastleRushInfo { get; set; }

    public override void ParseData(Dictionary<string, object> data)
    {
        // A fresh CastleRushInfo fills itself from the whole reply dictionary and then replaces
        // the service's copy, so parsing a response also updates that shared state.
        CastleRushInfo = new CastleRushInfo();
        CastleRushInfo.ParseDict(data);
        Service<CastleRushService>.Instance.CastleRushInfo = CastleRushInfo;
    }
}
