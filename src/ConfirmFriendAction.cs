/// <summary>
/// Accepts or denies a friend request from FriendId, depending on IsAccept. Accepting fails at once
/// when the friend list is full, and denying skips that check. After confirmation with a message
/// formatted with Name, ConfirmFriendRequest is sent. When it completes, an accept shows a success
/// message before OnSuccess, while a deny calls OnSuccess directly.
/// </summary>
public class ConfirmFriendAction : UserAction
{
    public long FriendId { get; set; }
    public bool IsAccept { get; set; }
    public string Name { get; set; }

    protected override void OnExecute()
    {
        if (IsAccept && Service<UserFriendService>.Instance.IsMaxFriend())
        {
            OnError(Localize.Get("FRIEND_LIST_FULL"));
            return;
        }

        var message = IsAccept ? Localize.Get("FRIEND_ACCEPT_FRIEND_CONFIRM") : Localize.Get("FRIEND_DENY_FRIEND_CONFIRM");

        Confirm(string.Format(message, Name), ConfirmFriend);
    }

    private void ConfirmFriend()
    {
        var request = new ConfirmFriendRequest()
        {
            FriendId = FriendId,
            IsAccept = IsAccept,
        };
        CallApi(request, () =>
        {
            if (IsAccept)
            {
                ShowMessage(string.Format(Localize.Get("FRIEND_ACCEPT_FRIEND_SUCCESS"), Name), OnSuccess);
            }
            else
            {
                OnSuccess();
            }
        });
    }
}
