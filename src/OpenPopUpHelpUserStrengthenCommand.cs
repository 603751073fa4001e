/*
 * Published with no data by BattleLoseViewModelBase.ExecuteOpenPopUpHelpUserStrengthen.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class OpenPopUpHelpUserStrengthenCommand : ViewModelCommand
{

	

}
