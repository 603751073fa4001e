/*
 * Sends honor to all friends in one request after confirmation, with an extra confirmation past
 * the honor limit. Both prompts get OnSuccess as their third argument.
 */
using System.Collections.Generic;
using UnityEngine;

public class SendListHonorAction : UserAction
{
    protected override void OnExecute()
    {
        Confirm(Localize.Get("FRIEND_CONFIRM_SEND_HONOR_ALL"), () =>
        {
            if (Service<UserInfoService>.Instance.IsOverMaxHonor())
            {
                var message = string.Format(Localize.Get("SEND_MAX_HONOR"), MasterSettingService.MaxHonor + 1);
                Confirm(message, () => StartSend(), OnSuccess);
            }
            else
            {
                StartSend();
            }
        },
        OnSuccess);
    }

    private void StartSend()
    {
        var sendHonorQueue = new Queue<long>();

        var listFriend = Service<UserFriendService>.Instance.GetListFriendId();
        
        foreach (var friendId in listFriend)
        {
            // Only friends whose remaining honor time is exactly zero are queued. The queue serves
            // as an eligibility count, since SendAllHonorRequest carries no ids.
            if (Service<UserFriendService>.Instance.GetRemainHonorTime(friendId) == 0)
            {
                sendHonorQueue.Enqueue(friendId);
            }
        }

        // With no eligible friend, no request is sent and the action fails with the cannot-send
        // message.
        if (sendHonorQueue.Count > 0)
        {
            var request = new SendAllHonorRequest();
            CallApi(request, () => OnSuccess(Localize.Get("FRIEND_SEND_HONOR_ALL_SUCCESS")));
        }
        else
        {
            OnError(Localize.Get("FRIEND_CAN_NOT_SEND_HONOR_ALL"));
        }
    }
}
