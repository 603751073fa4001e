/// <summary>
/// Empty ViewModelCommand subclass identifying the OpenTabInbox command.
/// </summary>
public class OpenTabInboxCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public OpenTabInboxCommand()
    {
    }
}
