/*
 * Sends the event dungeon exchange command with three values: the user's dungeon id, the string id
 * of the item to exchange and the dungeon id. Each goes under the key matching its property name.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class ExchangeDungeonEventRequest : SocketRequest
{
    public long userDungeonId { get; set; }
    public string exchangedItemId { get; set; }
    public long dungeonId { get; set; }

    public ExchangeDungeonEventRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("userDungeonId", userDungeonId);
        dataDict.Add("exchangedItemId", exchangedItemId);
        dataDict.Add("dungeonId", dungeonId);
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.ADVENTURE_DUNGEON_EVENT_EXCHANGE;
    }
}
