/// <summary>
/// Parameterless ViewModelCommand with no fields, used as ResetSendingList.
/// </summary>
public class ResetSendingListCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public ResetSendingListCommand()
    {
    }
}
