/*
 * Reports a click on one popup with USER_POPUP_CLICK, sending PackageCode as "packageCode"; this
 * public field stays null unless assigned.
 */
using System.Collections.Generic;

public class PopupClickRequest : SocketRequest
{
    public string PackageCode;

    public PopupClickRequest()
    {
    }

    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object>
        {
            {"packageCode", PackageCode}
        };
        return param;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.USER_POPUP_CLICK;
    }
}
