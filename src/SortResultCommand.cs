/// <summary>
/// Empty ViewModelCommand subclass whose type names the SortResult command.
/// </summary>
public class SortResultCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public SortResultCommand()
    {
    }
}
