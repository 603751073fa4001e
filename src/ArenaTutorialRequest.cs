/*
 * Sends the arena tutorial command; the parameter dictionary is always empty, so the command alone
 * makes up the request.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;
public class ArenaTutorialRequest:SocketRequest{
    public override SubCmd GetCommand()
    {
        return SubCmd.ARENA_TUTORIAL;
    }
    public override Dictionary<string,object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        return param;
    }
}
