/// <summary>
/// Parameterless ViewModelCommand with no fields, used as ResetFriendList.
/// </summary>
public class ResetFriendListCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public ResetFriendListCommand()
    {
    }
}
