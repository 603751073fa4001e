/// <summary>
/// Sends CollectRewardRequest and, once it completes, shows a success message that chains to
/// OnSuccess.
/// </summary>
public class CollectGuildRewardAction : UserAction
{
    protected override void OnExecute()
    {
        var request = new CollectRewardRequest();
        CallApi(request, () =>
        {
            ShowMessage(Localize.Get("COLLECT_GUILD_REWARD_SUCCESS"), OnSuccess);
        });
    }
}
