/*
 * Sends the use-x2 command for a dungeon with a ticket id (a long) and a count (an int).
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class UsingX2DungeonRequest : SocketRequest
{
    public long userTicketId { get; set; }

    public int number { get; set; }

    public UsingX2DungeonRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("userTicketId", userTicketId);
        dataDict.Add("number", number);
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.ADVENTURE_DUNGEON_USING_X2;
    }
}
