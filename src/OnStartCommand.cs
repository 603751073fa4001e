/// <summary>
/// Parameterless ViewModelCommand emitted by both friend-hero view models' ExecuteOnStart.
/// </summary>
public class OnStartCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public OnStartCommand()
    {
    }
}
