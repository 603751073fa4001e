/*
 * Builds the RAID_CREATE_TUTORIAL request with an empty parameter dictionary, so only the command
 * is sent.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class RaidCreateTutorialRequest : SocketRequest
{
    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        
        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.RAID_CREATE_TUTORIAL;
    }
}
