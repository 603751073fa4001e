/*
 * API response whose ParseData ignores the payload, so no fields are read from the server data.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;
using UnityEngine;
using JsonFx.Json;
using SubCmd = com.lanbeto.aya2.flatbuffers.api.SubCmd;

public class QuestShowAnimResponse : ApiResponse
{
    public QuestShowAnimResponse()
    {
    }

    public override void ParseData(Dictionary<string, object> data)
    {
    }
}
