using uFrame.MVVM.ViewModels;

/// <summary>
/// Handled by SelectHeroFormation, which reloads the current deck and updates selection marks.
/// </summary>
public class SelectHeroFormationCommand : ViewModelCommand
{

}
