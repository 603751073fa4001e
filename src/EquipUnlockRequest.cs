/*
 * Sends the equip-unlock command with one equipment id under "equipId", the same shape
 * EquipLockRequest uses.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class EquipUnlockRequest : SocketRequest
{
    public long equipId { get; set; }

    public EquipUnlockRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("equipId", equipId);
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.EQUIP_UNLOCK;
    }
}
