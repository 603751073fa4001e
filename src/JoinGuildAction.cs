/// <summary>
/// Joins GuildInfo's guild and reports the resulting membership status through OnSuccess. OnExecute
/// fails when the user is already in a guild; otherwise it confirms with a message chosen by
/// GuildInfo.Publish. Join sends the guild Id and the Publish flag. A Requested status shows a
/// request-sent message. An Accepted status sends a second request, GetGuildInfoRequest, and
/// applies its response through GuildService.ApplyGuild before showing the joined message.
/// GuildInfo must be set, because its fields are read both when confirming and when joining.
/// </summary>
public class JoinGuildAction : UserAction<GuildMember.MemberStatus>
{

    public GuildInfo GuildInfo { get; set; }

    protected override void OnExecute()
    {
        if (Service<GuildService>.Instance.IsInGuild())
        {
            OnError(Localize.Get("ALREADY_IN_GUILD"));
        }
        else
        {
            var confirmMsg = GuildInfo.Publish
                           ? string.Format(Localize.Get("JOIN_PUBLIC_GUILD_CONFIRM_FORMAT"), GuildInfo.Name)
                           : string.Format(Localize.Get("CONFIRM_JOIN_NORMAL_GUILD"), GuildInfo.Name);
            
            Confirm(confirmMsg, Join);
        }
    }

    private void Join()
    {
        var request = new JoinGuildRequest()
        {
            GuildId = GuildInfo.Id,
            Publish = GuildInfo.Publish,
        };
        CallApi<JoinGuildResponse>(request, joinResponse =>
        {
            if (joinResponse.JoinStatus == GuildMember.MemberStatus.Requested)
            {
                ShowMessage(string.Format(Localize.Get("SUCCESS_JOIN_NORMAL_GUILD"), GuildInfo.Name),
                            () => OnSuccess(joinResponse.JoinStatus));
            }   
            else if (joinResponse.JoinStatus == GuildMember.MemberStatus.Accepted)
            {
                var guildInfoRequest = new GetGuildInfoRequest() { GuildId = GuildInfo.Id };
                CallApi<GetGuildInfoResponse>(guildInfoRequest, getGuildResponse =>
                {
                    Service<GuildService>.Instance.ApplyGuild(getGuildResponse, () =>
                    {
                        ShowMessage(string.Format(Localize.Get("SUCCESS_JOIN_PUBLIC_GUILD"), GuildInfo.Name),
                                    () => OnSuccess(joinResponse.JoinStatus));
                    });
                });
            }
        });
    }
}
