/*
 * Sends GUILD_RESET_STATE with an empty parameter map, so the server gets only the guild and user
 * ids that GuildRequest supplies.
 */
using System.Collections.Generic;


public class ResetStateGuildRequest : GuildRequest
{
    public ResetStateGuildRequest()
    {
    }

    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object>();
        return param;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.GUILD_RESET_STATE;
    }
}
