/*
 * Builds the guild-create parameters from the caller-set name, icon and description. It adds the
 * owner's nickname and id, both taken from the current UserInfo when GetParam runs.
 */
using System.Collections.Generic;
using UnityEngine;
using com.lanbeto.aya2.flatbuffers.api;

public class CreateGuildRequest : GuildRequest
{
    public string Name { get; set; }
    public long Icon { get; set; }
    public string About { get; set; }

    public CreateGuildRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        // UserInfo is fetched once, so both owner fields come from the same object.
        UserInfo userInfo = Service<UserInfoService>.Instance.UserInfo;
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("name", Name);
        dataDict.Add("icon", Icon);
        dataDict.Add("about", About);
        dataDict.Add("ownerName", userInfo.Nickname);
        dataDict.Add("ownerId", userInfo.UserId);
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.GUILD_CREATE;
    }
}
