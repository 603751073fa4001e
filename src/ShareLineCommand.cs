/// <summary>
/// Empty ViewModelCommand subclass carrying nothing beyond its ShareLine type.
/// </summary>
public class ShareLineCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public ShareLineCommand()
    {
    }
}
