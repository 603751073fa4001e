/// <summary>
/// Parameterless ViewModelCommand with no state, identifying DeleteSending.
/// </summary>
public class DeleteSendingCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public DeleteSendingCommand()
    {
    }
}
