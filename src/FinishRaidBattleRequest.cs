/*
 * Builds the RAID_FINISH_BATTLE request. It sends the raid stage id and the damage amount under
 * "stageId" and "damaged"; both are longs that stay 0 if unset.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class FinishRaidBattleRequest : SocketRequest
{
    public long stageId { get; set; }
    public long damaged { get; set; }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("stageId", stageId);
        param.Add("damaged", damaged);
        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.RAID_FINISH_BATTLE;
    }
}
