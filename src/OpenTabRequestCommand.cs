/// <summary>
/// Empty ViewModelCommand subclass identifying the OpenTabRequest command.
/// </summary>
public class OpenTabRequestCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public OpenTabRequestCommand()
    {
    }
}
