/*
 * Parses a guild reply into three parts: the guild model, its member list and a newbie flag. The
 * member list comes from GuildService.ParseListMember.
 */
using System.Collections.Generic;
using UnityEngine;
using com.lanbeto.aya2.flatbuffers.api;

public class GetGuildInfoResponse : ApiResponse
{
    public GetGuildInfoResponse() { }

    public GuildInfo Guild
    {
        get;
        private set;
    }

    public List<GuildMember> Members
    {
        get;
        private set;
    }

    public bool Newbie
    {
        get;
        private set;
    }

    public override void ParseData(Dictionary<string, object> dict)
    {
        Guild = Parser.GetModel<GuildInfo>(dict, "guild");
        // The check-in counts sit beside "guild" in the reply rather than inside it. They are
        // copied onto the model only when a guild was parsed.
        if (Guild != null)
        {
            Guild.YesterdayCheckedIn = Parser.GetInt(dict, "yesterdayCheckedIn");
            Guild.TodayCheckedIn = Parser.GetInt(dict, "todayCheckedIn");
        }

        Members = Service<GuildService>.Instance.ParseListMember(dict);
        // Every member gets a reference to the same GuildInfo object, which is null when the reply
        // held no guild.
        foreach (GuildMember member in Members)
        {
            member.GuildInfo = Guild;
        }
        Newbie = Parser.GetBool(dict, "newbie");
    }
}
