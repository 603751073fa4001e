/*
 * Reads the join outcome from "joinStatus" into a GuildMember.MemberStatus value, the only field
 * this reply keeps.
 */
using System.Collections.Generic;

public class JoinGuildResponse : ApiResponse
{
    public GuildMember.MemberStatus JoinStatus { get; private set; }

    public override void ParseData(Dictionary<string, object> dict)
    {
        JoinStatus = Parser.GetEnum<GuildMember.MemberStatus>(dict, "joinStatus");
    }
}
