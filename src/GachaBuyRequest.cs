/*
 * Sends the gacha buy command with a master id and a master group id. Both are longs and go under
 * keys matching their property names.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class GachaBuyRequest : SocketRequest
{
    public long masterId { get; set; }
    public long masterGroupId { get; set; }
   
    public GachaBuyRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("masterId", masterId);
        dataDict.Add("masterGroupId", masterGroupId);
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.GACHA_BUY;
    }
}
