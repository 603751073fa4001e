/*
 * Adds public Leader and Callback fields to the friend request view model.
 */
using System;

using uFrame.MVVM;

public class FriendRequestViewModel : FriendRequestViewModelBase
{
    public LeaderHelper Leader;
    public Action Callback;

    public FriendRequestViewModel(string id) : base(id)
    {
    }
}
