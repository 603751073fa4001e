/*
 * Cheat command that sends one integer, Point, under the key arenaPoint with CHEAT_ARENA_POINT.
 */
using System.Collections.Generic;


public class CheatArenaPointRequest : SocketRequest
{
    /// <summary>
    /// Defaults to 0 when left unset, and that 0 is sent as is.
    /// </summary>
    public int Point;
    public CheatArenaPointRequest()
    {

    }

    public override Dictionary<string, object> GetParam()
    {
        var data = new Dictionary<string, object>();
        data.Add("arenaPoint", Point);

        return data;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.CHEAT_ARENA_POINT;
    }
}
