using uFrame.MVVM.ViewModels;

/// <summary>
/// Handled by LoadHeroFormation, which does nothing while components are still loading.
/// </summary>
public class LoadHeroFormationCommand : ViewModelCommand
{

}
