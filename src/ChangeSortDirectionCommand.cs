/// <summary>
/// Data-free ViewModelCommand whose type marks a ChangeSortDirection request.
/// </summary>
public class ChangeSortDirectionCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public ChangeSortDirectionCommand()
    {
    }
}
