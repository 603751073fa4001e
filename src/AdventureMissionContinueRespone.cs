/*
 * Response to the continue call; ParseData reads nothing from the returned data.
 */
using System.Collections.Generic;

public class AdventureMissionContinueRespone : ApiResponse
{
    public override void ParseData(Dictionary<string, object> data)
    {
    }
}
