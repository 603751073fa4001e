/// <summary>
/// Data-free ViewModelCommand identifying a LoadArenaDeck request by type alone.
/// </summary>
public class LoadArenaDeckCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public LoadArenaDeckCommand()
    {
    }
}
