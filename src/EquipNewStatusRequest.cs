/*
 * Sends the update-is-new-status command with an empty parameter dictionary, so the command alone
 * carries the request.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class EquipNewStatusRequest : SocketRequest
{
    public EquipNewStatusRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.EQUIP_UPDATE_IS_NEW_STATUS;
    }
}
