/// <summary>
/// Empty ViewModelCommand subclass carrying nothing beyond its SendHonor type.
/// </summary>
public class SendHonorCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public SendHonorCommand()
    {
    }
}
