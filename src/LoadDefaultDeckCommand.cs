/// <summary>
/// Empty ViewModelCommand subclass whose type names the LoadDefaultDeck command.
/// </summary>
public class LoadDefaultDeckCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public LoadDefaultDeckCommand()
    {
    }
}
