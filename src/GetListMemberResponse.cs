/*
 * Parses the member list through GuildService.ParseListMember, the same helper
 * GetGuildInfoResponse uses.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class GetListMemberResponse : ApiResponse
{
    public GetListMemberResponse() { }

    public List<GuildMember> ListMember
    {
        get;
        private set;
    }

    public override void ParseData(Dictionary<string, object> dict)
    {
        ListMember = Service<GuildService>.Instance.ParseListMember(dict);
    }
}
