/*
 * Sends only the nickname under USER_CHANGE_NICKNAME; the shop variant adds otherPackageId and
 * uses SHOP_CHANGE_NICKNAME.
 */
using System.Collections.Generic;

public class RegisterNicknameRequest : SocketRequest
{
    public RegisterNicknameRequest()
    {

    }
    public string NickName { get; set; }

    public override Dictionary<string, object> GetParam()
    {
        var data = new Dictionary<string, object>();

        // The key is the lowercase nickname even though the property is NickName, and an unset
        // value is sent as null.
        data.Add("nickname", NickName);

        return data;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.USER_CHANGE_NICKNAME;
    }
}
