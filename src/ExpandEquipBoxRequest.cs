/*
 * Builds the USER_EXPAND_EQUIP_SLOT request with an empty parameter dictionary, so only the
 * command identifies the action.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class ExpandEquipBoxRequest : SocketRequest
{
    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.USER_EXPAND_EQUIP_SLOT;
    }
}
