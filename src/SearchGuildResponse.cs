/*
 * Parses search results from the "guildInfo" key into a list of GuildInfo models in ListGuild.
 */
using System.Collections.Generic;

public class SearchGuildResponse : ApiResponse
{
    public List<GuildInfo> ListGuild { get; private set; }

    public override void ParseData(Dictionary<string, object> data)
    {
        ListGuild = Parser.GetListModel<GuildInfo>(data, "guildInfo");
    }
}
