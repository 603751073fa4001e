/*
 * A uFrame view-model command; it adds nothing to the base command type.
 */
using uFrame.MVVM.ViewModels;

public class LoadHeroInBagDoneCommand : ViewModelCommand
{
}
