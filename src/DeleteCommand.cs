/// <summary>
/// Empty ViewModelCommand subclass; carries nothing beyond its Delete type.
/// </summary>
public class DeleteCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public DeleteCommand()
    {
    }
}
