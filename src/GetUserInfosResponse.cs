/*
 * Parses the userInfos list into UserInfo models with Parser.GetListModel.
 */
using System.Collections.Generic;

public class GetUserInfosResponse : ApiResponse
{
    public List<UserInfo> UserInfos;

    public override void ParseData(Dictionary<string, object> data)
    {
        UserInfos = Parser.GetListModel<UserInfo>(data, "userInfos");
    }
}
