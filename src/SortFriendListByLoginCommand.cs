/// <summary>
/// Parameterless ViewModelCommand identifying the SortFriendListByLogin request by type.
/// </summary>
public class SortFriendListByLoginCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public SortFriendListByLoginCommand()
    {
    }
}
