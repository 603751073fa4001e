/// <summary>
/// Parameterless ViewModelCommand identifying the SortFriendListByName request by type.
/// </summary>
public class SortFriendListByNameCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public SortFriendListByNameCommand()
    {
    }
}
