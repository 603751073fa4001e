/// <summary>
/// Parameterless ViewModelCommand identifying the SortFriendListDefault request by type.
/// </summary>
public class SortFriendListDefaultCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public SortFriendListDefaultCommand()
    {
    }
}
