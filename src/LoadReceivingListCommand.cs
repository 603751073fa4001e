/// <summary>
/// Empty ViewModelCommand subclass marking a LoadReceivingList request.
/// </summary>
public class LoadReceivingListCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public LoadReceivingListCommand()
    {
    }
}
