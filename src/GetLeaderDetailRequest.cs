/*
 * Builds the HERO_GET_LEADER_DETAIL socket request, sending the given UserId under the
 * "opponentId" key; an unset UserId goes out as zero.
 */
using System.Collections.Generic;

public class GetLeaderDetailRequest : SocketRequest
{
    public GetLeaderDetailRequest()
    {
    }

    public long UserId { set; get; }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.HERO_GET_LEADER_DETAIL;
    }

    public override Dictionary<string, object> GetParam()
    {
        return new Dictionary<string, object> {{"opponentId", UserId}};
    }
}
