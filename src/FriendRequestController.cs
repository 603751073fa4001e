/*
 * Handles the friend-request popup, either closing it or sending a friend request to the shown
 * leader. Both paths end by publishing a command that closes this popup and then firing the view
 * model's optional Callback.
 */
using System;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using Action = System.Action;
using Debug = UnityEngine.Debug;


public class FriendRequestController : FriendRequestControllerBase
{

    public override void InitializeFriendRequest(FriendRequestViewModel viewModel)
    {
        base.InitializeFriendRequest(viewModel);
    }

    public override void CloseFriendRequest(FriendRequestViewModel viewModel)
    {
        base.Publish(new ClosePopupCommand()
        {
            ContentType = typeof (FriendRequestViewModel)
        });
        // Callback may be null; when set, it runs only after the close command has been published.
        if (viewModel.Callback != null)
        {
            viewModel.Callback();
        }
    }

    public override void AddFriendRequest(FriendRequestViewModel viewModel)
    {
        base.AddFriendRequest(viewModel);
        // The same closure is passed to Execute and set as OnErrorAction, so the popup closes and
        // Callback runs whether the request succeeds or fails.
        Action callback = () =>
        {
            base.Publish(new ClosePopupCommand()
            {
                ContentType = typeof (FriendRequestViewModel)
            });
            if (viewModel.Callback != null)
            {
                viewModel.Callback();
            }
        };
        AddFriendAction addFriendAction = new AddFriendAction()
        {
            FriendId = viewModel.Leader.UserId,
            FriendName = viewModel.Leader.UserName,
            OnErrorAction = callback
        };
        addFriendAction.Execute(callback);
    }
}
