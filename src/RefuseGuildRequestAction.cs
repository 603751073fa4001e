/*
 * Asks the player to confirm refusing a guild join request, naming the nickname in the prompt. On
 * Yes it sends the refusal for UserId, shows a success message, and then completes. Choosing No
 * never completes the action.
 */
using com.lanbeto.aya2.flatbuffers.common;

public class RefuseGuildRequestAction : UserAction
{
    public long UserId { get; set; }
    public string Nickname { get; set; }

    protected override void OnExecute()
    {
        Confirm(string.Format(Localize.Get("GUILD_REFUSE_CONFIRM"), Nickname), () =>
        {
            var request = new RefuseGuildRequest {RequestedUserId = UserId};
            CallApi(request, () => { ShowMessage(Localize.Get("GUILD_REFUSE_SUCCESS"), OnSuccess); });
        });
    }
}
