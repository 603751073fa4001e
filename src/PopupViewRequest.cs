/*
 * Reports viewed popups in one USER_POPUP_VIEW request; PackageCodes starts empty and is passed
 * through Parser.ConvertListValue before being sent as "packageCodes".
 */
using System.Collections.Generic;

public class PopupViewRequest : SocketRequest
{
    public List<string> PackageCodes = new List<string>();

    public PopupViewRequest()
    {
    }

    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object>
        {
            {"packageCodes", Parser.ConvertListValue(PackageCodes) }
        };
        return param;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.USER_POPUP_VIEW;
    }
}
