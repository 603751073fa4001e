/*
 * Asks the server to continue an adventure mission with the ADVENTURE_MISSION_CONTINUE sub-command
 * and sends no parameters.
 */
using com.lanbeto.aya2.flatbuffers.api;
using System.Collections.Generic;

public class AdventureMissionContinueRequest : SocketRequest

{

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.ADVENTURE_MISSION_CONTINUE;
    }
}
