/*
 * Sends a new nickname together with an otherPackageId under SHOP_CHANGE_NICKNAME, while
 * RegisterNicknameRequest sends the nickname alone under USER_CHANGE_NICKNAME.
 */
using System.Collections.Generic;

public class ChangeNicknameShopRequest : SocketRequest
{
    public ChangeNicknameShopRequest()
    {

    }
    public string NickName { get; set; }
    /// <summary>
    /// A long, so it is sent as 0 when never set.
    /// </summary>
    public long OtherPackageId { get; set; }

    public override Dictionary<string, object> GetParam()
    {
        var data = new Dictionary<string, object>();

        data.Add("nickname", NickName);
        data.Add("otherPackageId", OtherPackageId);
        return data;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.SHOP_CHANGE_NICKNAME;
    }
}
