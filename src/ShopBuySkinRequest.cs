/*
 * Builds the SHOP_BUYING_AVATAR_SKIN request, sending the shop item id and the avatar id under
 * "heroAvatarShopItemId" and "avatarId".
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;
public class ShopBuySkinRequest : SocketRequest
{
    public long heroAvatarShopItemId;
    public long avatarId;
    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object> {
            { "heroAvatarShopItemId", heroAvatarShopItemId },
            { "avatarId", avatarId }
        };
        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.SHOP_BUYING_AVATAR_SKIN;
    }
}
