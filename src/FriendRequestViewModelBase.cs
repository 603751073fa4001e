/*
 * Offers two parameterless commands, add and close, for a friend request, and no observable
 * properties. Bind creates both Signals. Each Execute method then pushes a new command object
 * through its Signal, and FillCommands registers both by name with a void parameter type. Calling
 * an Execute method before Bind dereferences a null signal.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class FriendRequestViewModelBase : ViewModel
{
    private Signal<AddFriendRequestCommand> _AddFriendRequest;
    private Signal<CloseFriendRequestCommand> _CloseFriendRequest;
    public FriendRequestViewModelBase(string id) : base(id)
    {
    }
    public virtual Signal<AddFriendRequestCommand> AddFriendRequest
    {
        get { return _AddFriendRequest; }
        set { _AddFriendRequest = value; }
    }
    public virtual Signal<CloseFriendRequestCommand> CloseFriendRequest
    {
        get { return _CloseFriendRequest; }
        set { _CloseFriendRequest = value; }
    }
    public override void Bind()
    {
        base.Bind();
        AddFriendRequest = new Signal<AddFriendRequestCommand>(this);
        CloseFriendRequest = new Signal<CloseFriendRequestCommand>(this);
    }
    public virtual void ExecuteAddFriendRequest()
    {
        // A new command instance is created on every call, so no two calls share one object.
        AddFriendRequest.OnNext(new AddFriendRequestCommand());
    }
    public virtual void ExecuteCloseFriendRequest()
    {
        CloseFriendRequest.OnNext(new CloseFriendRequestCommand());
    }
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("AddFriendRequest", AddFriendRequest) { ParameterType = typeof (void)});
        list.Add(new ViewModelCommandInfo("CloseFriendRequest", CloseFriendRequest) { ParameterType = typeof (void)});
    }
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
    }
}
