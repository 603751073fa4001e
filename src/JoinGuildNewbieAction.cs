/// <summary>
/// Sends GuildJoinNewbieRequest and passes the response to GuildService.ApplyGuild, with OnSuccess
/// as its completion callback; no message is shown.
/// </summary>
public class JoinGuildNewbieAction : UserAction
{
    protected override void OnExecute()
    {
        var request = new GuildJoinNewbieRequest();
        CallApi<GuildInfoJoinNewbieResponse>(request, response =>
        {
            Service<GuildService>.Instance.ApplyGuild(response, OnSuccess);
        });
    }
   
}
