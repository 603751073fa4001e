/*
 * A uFrame view-model command with an empty body and no payload.
 */
using uFrame.MVVM.ViewModels;

public class LoadHeroInBagCommand : ViewModelCommand
{
}
