/// <summary>
/// Sends UpdateIconRequest with IconId and, after the call completes, copies IconId into the cached
/// GuildInfo before calling OnSuccess.
/// </summary>
public class ChangeGuildIconAction : UserAction
{
    public long IconId { get; set; }

    protected override void OnExecute()
    {
        var request = new UpdateIconRequest()
        {
            Icon = IconId
        };
        CallApi(request, () =>
        {
            Service<GuildService>.Instance.GuildInfo.Icon = IconId;
            OnSuccess();
        });
    }
}
