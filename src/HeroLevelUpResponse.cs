/*
 * Reads the level-up reply's "isBonus" flag into IsBigSuccess, the only field this reply keeps.
 */
using System.Collections.Generic;

public class HeroLevelUpResponse : ApiResponse
{
    public bool IsBigSuccess { get; set; }

    public override void ParseData(Dictionary<string, object> data)
    {
        IsBigSuccess = Parser.GetBool(data, "isBonus");
    }
}
