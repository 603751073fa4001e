/*
 * Sends the common dungeon exchange command with the id of the item to exchange. That id is a
 * string, not a long, and is passed through unchanged.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class ExchangeDungeonCommonRequest : SocketRequest
{
    public string exchangedItemId { get; set; }

    public ExchangeDungeonCommonRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("exchangedItemId", exchangedItemId);
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.ADVENTURE_DUNGEON_COMMON_EXCHANGE;
    }
}
