/*
 * Changes the guild icon with GUILD_UPDATE_ICON; Icon is a numeric id sent as "icon", and it goes
 * out as zero if never set.
 */
using System.Collections.Generic;


public class UpdateIconRequest : GuildRequest
{
    public UpdateIconRequest()
    {
    }

    public long Icon { set; get; }

    public override Dictionary<string, object> GetParam()
    {
        return new Dictionary<string, object> { { "icon", Icon } };
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.GUILD_UPDATE_ICON;
    }
}
