/*
 * Published with no data by BattleLoseViewModelBase.ExecuteHandleOpenHeroMenu.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class HandleOpenHeroMenuCommand : ViewModelCommand
{

	

}
