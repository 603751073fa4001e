/// <summary>
/// Empty ViewModelCommand subclass whose type alone signals the Home command.
/// </summary>
public class HomeCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public HomeCommand()
    {
    }
}
