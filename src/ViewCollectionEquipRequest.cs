/*
 * Marks equipment collection entries as viewed by sending their master ids. The id list goes
 * through Parser.ConvertListValue before sending.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class ViewCollectionEquipRequest : SocketRequest
{
    public List<long> masterIds
    {
        get;
        set;
    }

    public ViewCollectionEquipRequest()
    {
        // Starts as an empty list so ids can be added directly; an empty list is still sent under
        // "masterIds".
        masterIds = new List<long>();
    }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("masterIds", Parser.ConvertListValue(masterIds));
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.EQUIP_SET_VIEWED_COLLECTION;
    }
}
