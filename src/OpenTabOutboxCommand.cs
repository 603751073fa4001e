/// <summary>
/// Empty ViewModelCommand subclass identifying the OpenTabOutbox command.
/// </summary>
public class OpenTabOutboxCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public OpenTabOutboxCommand()
    {
    }
}
