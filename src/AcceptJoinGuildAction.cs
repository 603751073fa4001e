
/// <summary>
/// Asks for confirmation with a message formatted with Nickname, then sends an AcceptGuildRequest
/// for MemberId; after the call completes it shows a success message that chains to OnSuccess.
/// </summary>
public class AcceptJoinGuildAction : UserAction
{
    public long MemberId { get; set; }

    public string Nickname { get; set; }


    protected override void OnExecute()
    {
        Confirm(string.Format(Localize.Get("GUILD_ACCEPT_MEMBER_CONFIRM"), Nickname), () =>
        {
            var request = new AcceptGuildRequest()
            {
                MemberId = MemberId
            };
            CallApi(request, () => ShowMessage(Localize.Get("GUILD_ACCEPT_MEMBER_SUCCESS"), OnSuccess));
        });
    }
}
