/*
 * Parses the userInfos array of a friend search reply into UserInfo models in UserInfos.
 */
using System.Collections.Generic;

public class SearchFriendResponse : ApiResponse {
    public List<UserInfo> UserInfos {
        get;
        private set;
    }

    public override void ParseData(Dictionary<string, object> data) {
        UserInfos = Parser.GetListModel<UserInfo>(data, "userInfos");
    }
}
