/*
 * Changes the guild notice with GUILD_UPDATE_NOTICE, sending Notice as "notice"; the guild is the
 * id GuildRequest captured when this object was built.
 */
using System.Collections.Generic;


public class UpdateNoticeRequest : GuildRequest
{
    public UpdateNoticeRequest()
    {
    }

    public string Notice { set; get; }

    public override Dictionary<string, object> GetParam()
    {
        return new Dictionary<string, object> { { "notice", Notice } };
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.GUILD_UPDATE_NOTICE;
    }
}
