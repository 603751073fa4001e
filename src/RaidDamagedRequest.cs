/*
 * Sends the UserRaidDamage model, converted to a dictionary, under "userRaidDamage". GetParam
 * dereferences it, so it must be set first.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class RaidDamagedRequest : SocketRequest
{
    public RaidDamage UserRaidDamage { get; set; }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("userRaidDamage", UserRaidDamage.GetDict());
        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.NONE;
    }
}
