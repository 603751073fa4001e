/*
 * Reads the user id, token and list of login methods, then passes that list to
 * HeaderHelper.UpdateLoginMethod during the same parse.
 */
using System.Collections.Generic;

public class UserLoginResponse : ApiResponse
{
    public UserLoginResponse()
    {

    }

    public long UserId { get; set; }
    public string Token { get; set; }
    public List<int> LoginMethods { get; set; }

    public override void ParseData(Dictionary<string, object> data)
    {
        UserId = Parser.GetLong(data, "userId");
        Token = Parser.GetString(data, "token");
        LoginMethods = Parser.GetListInt(data, "loginMethods");
        HeaderHelper.UpdateLoginMethod(LoginMethods);
    }
}
