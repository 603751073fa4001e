/*
 * Empty command sent by CharFusionViewModelBase.ExecuteLoadHeroResult on its LoadHeroResult
 * signal.
 */
using uFrame.MVVM.ViewModels;

public class LoadHeroResultCommand : ViewModelCommand
{
} // end LoadHeroResultCommand
