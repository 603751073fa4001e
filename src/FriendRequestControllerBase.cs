/*
 * Base controller for the friend request view. Initialize casts to FriendRequestViewModel and
 * binds two commands, AddFriendRequest and CloseFriendRequest. Each handler forwards only the
 * sender to a virtual method that is empty here.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class FriendRequestControllerBase : uFrame.MVVM.Controller {
    
    public FriendRequestControllerBase() {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        // A view model of another type makes this direct cast throw.
        this.InitializeFriendRequest(((FriendRequestViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new FriendRequestViewModel(string.Empty);
    }
    
    public virtual void InitializeFriendRequest(FriendRequestViewModel viewModel) {
        viewModel.AddFriendRequest.Action = new System.Action<AddFriendRequestCommand>(this.AddFriendRequestHandler);
        viewModel.CloseFriendRequest.Action = new System.Action<CloseFriendRequestCommand>(this.CloseFriendRequestHandler);
    }
    
    public virtual void AddFriendRequest(FriendRequestViewModel viewModel) {
    }
    
    public virtual void CloseFriendRequest(FriendRequestViewModel viewModel) {
    }
    
    public virtual void AddFriendRequestHandler(AddFriendRequestCommand command) {
        // The sender is cast with 'as', so any other type reaches AddFriendRequest as null. The
        // same holds for CloseFriendRequest.
        this.AddFriendRequest((command.Sender as FriendRequestViewModel));
    }
    
    public virtual void CloseFriendRequestHandler(CloseFriendRequestCommand command) {
        this.CloseFriendRequest((command.Sender as FriendRequestViewModel));
    }
}
