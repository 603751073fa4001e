/// <summary>
/// Data-free ViewModelCommand whose only meaning is its Deny type.
/// </summary>
public class DenyCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public DenyCommand()
    {
    }
}
