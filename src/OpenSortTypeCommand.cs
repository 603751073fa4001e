/// <summary>
/// Data-free ViewModelCommand whose type alone identifies OpenSortType.
/// </summary>
public class OpenSortTypeCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public OpenSortTypeCommand()
    {
    }
}
