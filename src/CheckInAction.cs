/// <summary>
/// Sends CheckInGuildRequest, then stamps Member's CheckInTime with the current timestamp and
/// passes Member to OnSuccess.
/// </summary>
public class CheckInAction : UserAction<GuildMember>
{
    public GuildMember Member { get; set; }

    protected override void OnExecute()
    {

        var request = new CheckInGuildRequest();
        CallApi(request, () =>
        {
            Member.CheckInTime = TimeHelper.CurrentTimeStamp();
            OnSuccess(Member);
        });
    }
}
