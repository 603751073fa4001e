/*
 * Sends the equip-lock command with one equipment id under "equipId". EquipUnlockRequest sends the
 * same shape under a different command.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class EquipLockRequest : SocketRequest
{
    public long equipId { get; set; }

    public EquipLockRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("equipId", equipId);
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.EQUIP_LOCK;
    }
}
