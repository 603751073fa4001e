/// <summary>
/// Sends an AutoJoinGuildRequest and hands the response to GuildService.ApplyGuild; in its callback
/// it shows a success message naming the guild now held in GuildInfo, then calls OnSuccess.
/// </summary>
public class AutoJoinGuildAction : UserAction
{
    protected override void OnExecute()
    {
        var request = new AutoJoinGuildRequest();
        CallApi<AutoJoinGuildInfoResponse>(request, res =>
        {
            // 自動ギルド加入
            Service<GuildService>.Instance.ApplyGuild(res, () =>
            {
                ShowMessage(string.Format(Localize.Get("GUILD_AUTO_JOIN_SUCCESS"), Service<GuildService>.Instance.GuildInfo.Name), OnSuccess);
            });
        });
    }
}
