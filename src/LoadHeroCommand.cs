/// <summary>
/// Parameterless ViewModelCommand emitted by ExecuteLoadHero on the LoadHero signal.
/// </summary>
public class LoadHeroCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public LoadHeroCommand()
    {
    }
}
