/// <summary>
/// Empty ViewModelCommand subclass marking a LoadSendingList request.
/// </summary>
public class LoadSendingListCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public LoadSendingListCommand()
    {
    }
}
