/// <summary>
/// Data-free ViewModelCommand whose type alone identifies the Search command.
/// </summary>
public class SearchCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public SearchCommand()
    {
    }
}
