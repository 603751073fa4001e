/*
 * Reads a fusion reply: UserHeroId from "userHeroId" and the outcome flag from "isSuccess" into
 * IsFusionSuccess.
 */
using System.Collections.Generic;

public class HeroFusionResponse : ApiResponse
{
    public long UserHeroId { set; get; }

    public bool IsFusionSuccess { set; get; }

    public override void ParseData(Dictionary<string, object> data)
    {
        UserHeroId = Parser.GetLong(data, "userHeroId");
        IsFusionSuccess = Parser.GetBool(data, "isSuccess");
    }
}
