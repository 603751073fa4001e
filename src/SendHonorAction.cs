/*
 * Sends honor to one friend after confirmation, asking a second time when UserInfoService reports
 * the honor limit is exceeded. The two Send overloads separate the confirming step from sending
 * the request.
 */
using System;
using UnityEngine;


public class SendHonorAction : UserAction
{
    public long FriendId { get; set; }
    public string Nickname { get; set; }

    protected override void OnExecute()
    {
        Send(FriendId, Nickname, OnSuccess);
    }

    private void Send(long friendId, string nickname, Action onSuccess)
    {
        var userId = friendId;
        var name = nickname;

        // onSuccess is passed both as the completion callback and as Confirm's third argument, the
        // slot RemoveFriendAction fills with its cancel callback.
        Confirm(string.Format(Localize.Get("FRIEND_CONFIRM_SEND_HONOR"), name), () => CheckSend(userId, onSuccess), onSuccess);
    }

    private void CheckSend(long userId, Action onSuccess)
    {
        if (Service<UserInfoService>.Instance.IsOverMaxHonor())
        {
            // The message shows MaxHonor + 1, so a MaxHonor of 10 is shown as 11.
            var message = string.Format(Localize.Get("SEND_MAX_HONOR"), MasterSettingService.MaxHonor + 1);
            Confirm(message, () => Send(userId, onSuccess), onSuccess);
        }
        else
        {
            Send(userId, onSuccess);
        }
    }

    private void Send(long userId, Action onSuccess)
    {
        var request = new SendHonorRequest { FriendId = userId };
        CallApi(request, onSuccess);
    }
}
