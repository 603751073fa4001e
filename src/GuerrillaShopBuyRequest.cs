/*
 * Builds the SHOP_GUERRILLA_BUY request, sending a purchase record id and the item id under
 * "userBuyRubyId" and "itemId". Both public fields default to 0.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;
public class GuerrillaShopBuyRequest : SocketRequest
{
    public long UserBuyRubyId;
    public long ItemId;
    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object> {
            { "userBuyRubyId", UserBuyRubyId },
            { "itemId", ItemId }
        };
        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.SHOP_GUERRILLA_BUY;
    }
}
