/// <summary>
/// Parameterless ViewModelCommand carrying no data, used as LoadFriendList.
/// </summary>
public class LoadFriendListCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public LoadFriendListCommand()
    {
    }
}
