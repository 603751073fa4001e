/// <summary>
/// Reuses the AddGmailResponse parsing and treats any UserId above zero as an existing link, so 0
/// or a negative id means not linked.
/// </summary>
public class CheckGmailResponse : AddGmailResponse
{
    public CheckGmailResponse() { }

    public bool IsGmailLinked()
    {
        return UserId > 0;
    }
}
