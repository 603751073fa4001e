/*
 * Pairs a request for the dungeon-continue command, which sends an empty parameter dictionary,
 * with a response type. That response's ParseData reads nothing from the reply.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class DungeonContinueRequest : SocketRequest
{
    public DungeonContinueRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.ADVENTURE_DUNGEON_CONTINUE;
    }
}

public class DungeonContinueRespone : ApiResponse
{
    public DungeonContinueRespone() { }

    public override void ParseData(Dictionary<string, object> data)
    {

    }
}
