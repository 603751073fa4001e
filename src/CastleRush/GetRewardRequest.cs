/*
 * Claims the castle rush reward. Declaring these types inside the CastleRush namespace keeps them
 * apart from the global arena GetRewardRequest and GetRewardResponse of the same names.
 */
namespace CastleRush
{
    using System.Collections.Generic;
    using com.lanbeto.aya2.flatbuffers.api;

    public class GetRewardRequest : SocketRequest
    {
        public override Dictionary<string, object> GetParam()
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            return param;
        }
        public override SubCmd GetCommand()
        {
            return SubCmd.CASTLE_RUSH_GET_REWARD;
        }
    }
    public class GetRewardResponse : ApiResponse
    {
        public CastleRushRank Rank { get; private set; }
        public bool HasReward { get; private set; }

        public override void ParseData(Dictionary<string, object> data)
        {
            string rankString = "rank";

            // HasReward only checks that a rank key is present, and Rank is still parsed when the
            // key is absent.
            HasReward = data.ContainsKey(rankString);

            Rank = Parser.GetEnum<CastleRushRank>(data, rankString);
        }
    }
}
