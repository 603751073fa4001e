/*
 * Sends the equip-add command with one master equipment id under "masterEquipId". The lowercase
 * property name matches the key it is sent under.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class EquipAddRequest : SocketRequest
{
    public long masterEquipId { get; set; }

    public EquipAddRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("masterEquipId", masterEquipId);
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.EQUIP_ADD;
    }
}
