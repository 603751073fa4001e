/*
 * Sends the equip rank-up command for one equipment id under "equipId". A new dictionary is built
 * each time GetParam is called.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class EquipRankUpRequest : SocketRequest
{
    public long equipId { get; set; }

    public EquipRankUpRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("equipId", equipId);
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.EQUIP_RANK_UP;
    }
}
