/*
 * A uFrame view-model command with no members, so it sends no argument.
 */
using uFrame.MVVM.ViewModels;

public class DeselectAllHeroesOfBagCommand : ViewModelCommand
{
}
