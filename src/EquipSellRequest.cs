/*
 * Sends the equip-sell command with every listed equipment id. The list goes through
 * Parser.ConvertListValue before sending.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class EquipSellRequest : SocketRequest
{
    public List<long> equipIds
    {
        get;
        set;
    }

    public EquipSellRequest()
    {
        // Initialized to an empty list so ids can be added without creating one first.
        equipIds = new List<long>();
    }


    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("equipIds", Parser.ConvertListValue(equipIds));
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.EQUIP_SELL;
    }
}
