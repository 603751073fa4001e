/*
 * Builds the HERO_LOCK_UNLOCK socket request; one command serves both actions, with Lock sent as
 * "lock" beside HeroId as "heroId".
 */
using System.Collections.Generic;

public class HeroLockUnlockRequest : SocketRequest
{
    public HeroLockUnlockRequest()
    {
    }

    public long HeroId { set; get; }
    public bool Lock { set; get; }

    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object>
        {
            {"heroId", HeroId},
            {"lock", Lock}
        };
        return param;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.HERO_LOCK_UNLOCK;
    }
}
