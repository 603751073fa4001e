/*
 * Builds the RAID_CONFIRM request, sending the raid stage id and the share flag. share is false
 * when it was never set.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class RaidConfirmRequest : SocketRequest
{
    public long stageId { get; set; }
    public bool share { get; set; }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("stageId", stageId);
        param.Add("share", share);
        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.RAID_CONFIRM;
    }
}
