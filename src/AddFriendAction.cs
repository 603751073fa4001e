/// <summary>
/// Sends a friend invite to FriendId after two local limit checks and a confirmation. OnExecute
/// stops with OnError when the friend list or the outgoing request list is at its maximum;
/// otherwise Confirm leads to AddFriend, whose completed InviteFriendRequest calls OnSuccess and
/// then raises "AddFriendSuccess" with FriendId on the SocialEvent notifier.
/// </summary>
public class AddFriendAction : UserAction
{
    public long FriendId { get; set; }
    public string FriendName { get; set; }

    protected override void OnExecute()
    {
        if (Service<UserFriendService>.Instance.IsMaxFriend())
        {
            OnError(Localize.Get("FRIEND_FRIEND_LIST_FULL"));
            return;
        }

        if (Service<UserFriendService>.Instance.IsMaxRequestOut())
        {
            OnError(Localize.Get("MAX_REQUEST_LIST"));
            return;
        }

        Confirm(string.Format(Localize.Get("FRIEND_CONFIRM_ADD_FRIEND"), FriendName), AddFriend);
    }

    private void AddFriend()
    {
        var request = new InviteFriendRequest()
        {
            FriendId = FriendId
        };
        CallApi(request, () =>
        {
            OnSuccess();
            EventNotifier<SocialEvent>.Instance.Notify("AddFriendSuccess", FriendId);
        });
    }
}
