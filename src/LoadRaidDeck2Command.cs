/// <summary>
/// Parameterless ViewModelCommand with no state, identifying LoadRaidDeck2.
/// </summary>
public class LoadRaidDeck2Command : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public LoadRaidDeck2Command()
    {
    }
}
