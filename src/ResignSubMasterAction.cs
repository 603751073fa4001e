/*
 * After confirmation, sends a resign-sub-master request and completes through OnSuccess(string),
 * which shows the localized success text before finishing.
 */
using com.lanbeto.aya2.flatbuffers.common;

public class ResignSubMasterAction : UserAction
{
    protected override void OnExecute()
    {
        Confirm(Localize.Get("GUILD_RESIGN_SUB_MASTER_CONFIRM"), () =>
        {
            var request = new ResignSubMasterRequest();
            CallApi(request, () => OnSuccess(Localize.Get("GUILD_RESIGN_SUB_MASTER_SUCCESS")));
        });
    }
}
