/*
 * Reads the new account's user id, unique id, token, login methods, nickname and email, then
 * passes the login methods to HeaderHelper.UpdateLoginMethod as UserLoginResponse does.
 */
using System.Collections.Generic;

public class UserRegisterResponse : ApiResponse
{
    public UserRegisterResponse()
    {

    }

    public long UserId { get; set; }
    public string UniqueId { get; set; }
    public string Token { get; set; }
    public List<int> LoginMethods { get; set; }

    public string Nickname;
    public string Email { get; set; }


    public override void ParseData(Dictionary<string, object> data)
    {
        UserId = Parser.GetLong(data, "userId");
        UniqueId = Parser.GetString(data, "uniqueId");
        Token = Parser.GetString(data, "token");
        LoginMethods = Parser.GetListInt(data, "loginMethods");

        Nickname = Parser.GetString(data, "nickname");
        Email = Parser.GetString(data, "email");
        // Runs last, after every field has been filled from data.
        HeaderHelper.UpdateLoginMethod(LoginMethods);
    }
}
