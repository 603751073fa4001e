/// <summary>
/// After confirmation, sends DisbandGuildRequest for the cached GuildInfo's Id, read only once the
/// player confirms. On completion GuildService.RemoveGuild runs, and its callback shows the disband
/// success message chained to OnSuccess.
/// </summary>
public class DisbandGuildAction : UserAction
{
    protected override void OnExecute()
    {
        Confirm(Localize.Get("CONFIRM_DISBAND_GUILD"), () =>
        {
            var request = new DisbandGuildRequest()
            {
                GuildId = Service<GuildService>.Instance.GuildInfo.Id
            };
            CallApi<DisbandGuildResponse>(request, response =>
            {
                // ギルドの情報削除
                Service<GuildService>.Instance.RemoveGuild(() =>
                {
                    ShowMessage(Localize.Get("DISBAND_GUILD_SUCCESS"), OnSuccess);
                });
            });
        });
    }
}
