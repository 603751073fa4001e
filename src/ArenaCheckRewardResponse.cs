/*
 * Reads the hasReward flag, passing false as the default argument.
 */
using System.Collections.Generic;

public class ArenaCheckRewardResponse : ApiResponse
{
    public bool HasReward;

    public override void ParseData(Dictionary<string, object> data)
    {
        HasReward = Parser.GetBool(data, "hasReward", false);
    }
}
