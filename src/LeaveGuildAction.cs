/// <summary>
/// Reads the guild name before confirming and reuses it in the success message shown after
/// LeaveGuildRequest completes and GuildService.RemoveGuild calls back, followed by OnSuccess.
/// </summary>
public class LeaveGuildAction : UserAction
{
    protected override void OnExecute()
    {
        var guildName = Service<GuildService>.Instance.GuildInfo.Name;
        Confirm(string.Format(Localize.Get("LEAVE_GUILD_CONFIRM"), guildName), () =>
        {
            var request = new LeaveGuildRequest();
            CallApi<LeaveGuildResponse>(request, response =>
            {
                Service<GuildService>.Instance.RemoveGuild(() =>
                {
                    ShowMessage(string.Format(Localize.Get("SUCCESS_LEAVE_GUILD"), guildName), OnSuccess);
                });
            });
        });
    }
}
