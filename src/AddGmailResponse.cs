/*
 * Reads the linked account's user id, nickname and email from the response dictionary;
 * CheckGmailResponse inherits these same fields and this parsing.
 */
using System.Collections.Generic;

public class AddGmailResponse : ApiResponse
{
    public long UserId;
    public string Nickname;
    public string Email;

    public override void ParseData(Dictionary<string, object> data)
    {
        UserId = Parser.GetLong(data, "userId");
        Nickname = Parser.GetString(data, "nickname");
        Email = Parser.GetString(data, "email");
    }
}
