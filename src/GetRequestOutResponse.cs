/*
 * Parses a guild list reply, turning the models under the "guildInfos" key into GuildInfo entries
 * in ListGuild.
 */
using System.Collections.Generic;

public class GetRequestOutResponse : ApiResponse
{
    public List<GuildInfo> ListGuild { get; private set; }

    public override void ParseData(Dictionary<string, object> data)
    {
        ListGuild = Parser.GetListModel<GuildInfo>(data, "guildInfos");
    }
}
