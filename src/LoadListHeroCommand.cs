/// <summary>
/// Data-free ViewModelCommand whose type identifies the LoadListHero command.
/// </summary>
public class LoadListHeroCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public LoadListHeroCommand()
    {
    }
}
