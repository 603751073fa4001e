/*
 * Checks whether a castle rush reward is waiting by reading the reward flag, with false as its
 * default. It also sends the hero exchange command with no parameters.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class CheckRewardRequest : SocketRequest
{
    public override Dictionary<string, object> GetParam()
    {
        return new Dictionary<string, object>();
    }
    public override SubCmd GetCommand()
    {
        return SubCmd.CASTLE_RUSH_CHECK_REWARD;
    }
}
public class CheckRewardResponse : ApiResponse
{
    public bool HasReward { get; private set; }

    public override void ParseData(Dictionary<string, object> data)
    {
        HasReward = Parser.GetBool(data, "reward", false);
    }
}

public class ExchangeHeroRequest : SocketRequest
{
    public override Dictionary<string, object> GetParam()
    {
        return new Dictionary<string, object>();
    }
    public override SubCmd GetCommand()
    {
        return SubCmd.CASTLE_RUSH_EXCHANGE_HERO;
    }
}
