/// <summary>
/// Parameterless ViewModelCommand with no state, identifying LoadRaidDeck1.
/// </summary>
public class LoadRaidDeck1Command : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public LoadRaidDeck1Command()
    {
    }
}
