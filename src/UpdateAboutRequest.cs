/*
 * Updates the guild introduction with GUILD_UPDATE_INTRO; the About text is sent unmodified under
 * the "about" key.
 */
using System.Collections.Generic;


public class UpdateAboutRequest : GuildRequest
{
    public UpdateAboutRequest()
    {
    }

    public string About { set; get; }

    public override Dictionary<string, object> GetParam()
    {
        return new Dictionary<string, object> {{"about", About}};
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.GUILD_UPDATE_INTRO;
    }
}
