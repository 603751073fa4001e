/*
 * Builds the RAID_START_BATTLE request for one raid stage, sending stageId under "stageId".
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class StartRaidBattleRequest : SocketRequest
{
    public long stageId { get; set; }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("stageId", stageId);
        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.RAID_START_BATTLE;
    }
}
