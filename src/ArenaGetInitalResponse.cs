/*
 * Response to the initial-reward call; ParseData reads no fields.
 */
using System.Collections.Generic;

public class ArenaGetInitalResponse : ApiResponse
{
    public override void ParseData(Dictionary<string, object> data)
    {
    }
}
