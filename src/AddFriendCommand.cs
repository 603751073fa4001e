/// <summary>
/// Empty ViewModelCommand subclass; its type alone identifies the AddFriend request.
/// </summary>
public class AddFriendCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public AddFriendCommand()
    {
    }
}
