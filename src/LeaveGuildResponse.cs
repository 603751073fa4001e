/*
 * Reads the "newbie" flag of a leave reply into Newbie, passing false as Parser.GetBool's third
 * argument.
 */
using System.Collections.Generic;

public class LeaveGuildResponse : ApiResponse
{
    public bool Newbie { get; private set; }
    public override void ParseData(Dictionary<string, object> data)
    {
        Newbie = Parser.GetBool(data, "newbie", false);
    }
}
