/*
 * Searches guilds by name with GUILD_SEARCH, sending Name under "name" as given, with no trimming
 * or empty check.
 */
using System.Collections.Generic;


public class SearchGuildRequest : GuildRequest
{
    public SearchGuildRequest()
    {
    }

    public string Name { set; get; }

    public override Dictionary<string, object> GetParam()
    {
        return new Dictionary<string, object> {{"name", Name}};
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.GUILD_SEARCH;
    }
}
