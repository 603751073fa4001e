/*
 * Published with no data by BattleTypeManagerViewModelBase.ExecuteCreateBattleType.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class CreateBattleTypeCommand : ViewModelCommand
{

	

}
