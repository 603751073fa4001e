/*
 * Reads the created raid stage from the "newRaid" key into newRaid.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class RaidCreateTutorialResponse : ApiResponse
{
    public RaidStage newRaid { get; set; }

    public override void ParseData(Dictionary<string, object> data)
    {
        newRaid = Parser.GetModel<RaidStage>(data, "newRaid");
    }
}
