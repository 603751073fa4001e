/*
 * Reads one "newbie" flag from the disband reply through Parser.GetBool; nothing else is parsed.
 */
using System.Collections.Generic;

public class DisbandGuildResponse : ApiResponse
{
    public DisbandGuildResponse() { }

    public bool Newbie
    {
        get;
        private set;
    }

    public override void ParseData(Dictionary<string, object> data)
    {
        Newbie = Parser.GetBool(data, "newbie");
    }
}
