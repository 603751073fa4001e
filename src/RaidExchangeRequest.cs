/*
 * Builds the RAID_EXCHANGE request from five long ids: exchange item, package, hero, equip and
 * misc. All five are added on every call, so any id left unset is sent as 0.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class RaidExchangeRequest : SocketRequest
{
    public long itemExchangeId;

    public long itemPackageId;

    public long heroId;
    public long equipId;
    public long miscId;

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("itemExchangeId", itemExchangeId);
        param.Add("itemPackageId", itemPackageId);
        param.Add("heroId", heroId);
        param.Add("equipId", equipId);
        param.Add("miscId", miscId);
        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.RAID_EXCHANGE;
    }
}
