/*
 * Sends HERO_SET_LEADER with LeaderId as "leaderId"; as a SocketRequest it does not use
 * GuildRequest's captured guild and user ids.
 */
using System.Collections.Generic;

public class SetLeaderRequest : SocketRequest
{
    public SetLeaderRequest()
    {
    }

    public long LeaderId { set; get; }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.HERO_SET_LEADER;
    }

    public override Dictionary<string, object> GetParam()
    {
        return new Dictionary<string, object> {{"leaderId", LeaderId}};
    }
}
