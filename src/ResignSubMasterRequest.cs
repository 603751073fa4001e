/*
 * Sends GUILD_RESIGN_SUB_MASTER with no parameters, relying entirely on the guild and user ids
 * GuildRequest captured when this object was built.
 */
using System.Collections.Generic;


public class ResignSubMasterRequest : GuildRequest
{
    public ResignSubMasterRequest()
    {
    }

    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object>();
        return param;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.GUILD_RESIGN_SUB_MASTER;
    }
}
