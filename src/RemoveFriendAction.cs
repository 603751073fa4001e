/*
 * Removes a friend entry for FriendId after confirming with ConfirmMsg, sending Cannel as the
 * request's Cancel flag. OnCancel is passed to Confirm as its third argument.
 */
using System;

public class RemoveFriendAction : UserAction
{
    public Action OnCancel;

    public long FriendId { get; set; }
    public bool Cannel { get; set; }
    public string ConfirmMsg { get; set; }

    protected override void OnExecute()
    {
        Confirm(ConfirmMsg, Remove, OnCancel);
    }

    private void Remove()
    {
        var request = new RemoveFriendRequest()
        {
            FriendId = FriendId,
            Cancel = Cannel
        };
        CallApi(request, OnSuccess);
    }
}
