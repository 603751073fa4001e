/*
 * Sends the dungeon-open command with four values: a ticket id, a count, the user's dungeon id and
 * the master dungeon id.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class OpenDungeonRequest : SocketRequest
{
    public long userTicketId { get; set; }

    public int number { get; set; }

    public long userDungeonId { get; set; }

    public long masterDungeonId { get; set; }

    public OpenDungeonRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("userTicketId", userTicketId);
        // number is the only int parameter; the three ids are longs.
        dataDict.Add("number", number);
        dataDict.Add("userDungeonId", userDungeonId);
        dataDict.Add("masterDungeonId", masterDungeonId);
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.ADVENTURE_DUNGEON_OPEN;
    }
}
