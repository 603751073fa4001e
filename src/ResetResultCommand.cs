/// <summary>
/// Parameterless ViewModelCommand with no fields, used as ResetResult.
/// </summary>
public class ResetResultCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public ResetResultCommand()
    {
    }
}
