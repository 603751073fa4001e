/*
 * Base view for the friend-request popup. It gives typed access to FriendRequestViewModel and
 * offers two triggers, add and close. Each trigger pushes a command, with this model as Sender,
 * into the matching command stream. No properties are bound, so InitializeViewModel and Bind only
 * call the base.
 */
using DG.Tweening;
using UniRx;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using System;
using UnityEngine;

public class FriendRequestViewBase : ViewBase {
    public override string DefaultIdentifier { 
        get {
            return base.DefaultIdentifier;
        }
    }

    public override Type ViewModelType { 
        get {
            return  typeof(FriendRequestViewModel);
        }
    }

    public FriendRequestViewModel FriendRequest { 
        get {
            // Direct cast of ViewModelObject, which relies on the attached model matching
            // ViewModelType.
            return ((FriendRequestViewModel)(ViewModelObject));
        }
    }
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }

    public override void Bind() {
        base.Bind();
    }

    #region Execute Commands
    /// <summary>
    /// Each call builds a fresh command, so repeated calls send repeated commands to subscribers.
    /// </summary>
    public virtual void ExecuteAddFriendRequest() {
        this.FriendRequest.AddFriendRequest.OnNext(new AddFriendRequestCommand() {
                    Sender = this.FriendRequest});
    }
    
    public virtual void ExecuteCloseFriendRequest() {
        this.FriendRequest.CloseFriendRequest.OnNext(new CloseFriendRequestCommand() {
                    Sender = this.FriendRequest});
    }
    #endregion
}
