/*
 * Reads the "userRaidStages" list from the reply into RaidStage models.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class RaidUpdateResponse : ApiResponse
{
    public List<RaidStage> userRaidStages { get; set; }

    public override void ParseData(Dictionary<string, object> data)
    {
        userRaidStages = Parser.GetListModel<RaidStage>(data, "userRaidStages");
    }
}
