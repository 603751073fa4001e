
/// <summary>
/// After confirming with Member's Nickname, sends KickOutGuildRequest for Member.UserId. On
/// completion it removes every entry with that UserId from GuildService's cached member list, then
/// shows a success message chained to OnSuccess.
/// </summary>
public class KickGuildMemberAction : UserAction
{
    public GuildMember Member { get; set; }

    protected override void OnExecute()
    {
        Confirm(string.Format(Localize.Get("KICK_GUILD_USER_CONFIRM"), Member.Nickname), Kick);

    }

    private void Kick()
    {
        var request = new KickOutGuildRequest()
        {
            MemberId = Member.UserId
        };

        CallApi(request, () =>
        {
            Service<GuildService>.Instance.ListMember.RemoveAll(item => item.UserId == Member.UserId);
            ShowMessage(string.Format(Localize.Get("KICK_GUILD_USER_SUCCESS"), Member.Nickname), OnSuccess);
        });
    }
}
