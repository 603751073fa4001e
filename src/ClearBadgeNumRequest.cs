/*
 * Socket request that sends the BADGENUM_CLEAN subcommand with its Type as the "type" parameter,
 * and sets DisableLoading on construction.
 */
using com.lanbeto.aya2.flatbuffers.api;
using System.Collections.Generic;

public class ClearBadgeNumRequest : SocketRequest
{
    public ClearBadgeNumRequest()
    {
        DisableLoading = true;
    }

    public short Type { set; get; }
    public override Dictionary<string, object> GetParam()
    {
        return new Dictionary<string, object>
        {
            {"type", Type}
        };
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.BADGENUM_CLEAN;
    }
}
