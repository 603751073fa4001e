
/// <summary>
/// After confirming with SubMasterName, sends DismissalSubMasterRequest for SubMasterId and passes
/// a localized success message formatted with SubMasterName to OnSuccess instead of showing it
/// here.
/// </summary>
public class DismissalSubMasterAction : UserAction
{
    public long SubMasterId { get; set; }


    public string SubMasterName { get; set; }


    protected override void OnExecute()
    {
        Confirm(string.Format(Localize.Get("GUILD_DISMISSAL_SUB_MASTER_CONFIRM"), SubMasterName), () =>
        {
            var request = new DismissalSubMasterRequest()
            {
                MemberId = SubMasterId             
            };
            CallApi(request, () =>
            {
                OnSuccess(string.Format(Localize.Get("GUILD_DISMISSAL_SUB_MASTER_SUCCESS"), SubMasterName));
            });
        });
    }
}
