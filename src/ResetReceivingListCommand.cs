/// <summary>
/// Parameterless ViewModelCommand with no fields, used as ResetReceivingList.
/// </summary>
public class ResetReceivingListCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public ResetReceivingListCommand()
    {
    }
}
