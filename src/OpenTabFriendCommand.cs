/// <summary>
/// Empty ViewModelCommand subclass identifying the OpenTabFriend command.
/// </summary>
public class OpenTabFriendCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public OpenTabFriendCommand()
    {
    }
}
