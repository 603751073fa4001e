/// <summary>
/// Empty ViewModelCommand subclass carrying nothing beyond its ShareTwitter type.
/// </summary>
public class ShareTwitterCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public ShareTwitterCommand()
    {
    }
}
