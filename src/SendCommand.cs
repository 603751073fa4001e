/// <summary>
/// Data-free ViewModelCommand whose type alone identifies the Send command.
/// </summary>
public class SendCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public SendCommand()
    {
    }
}
