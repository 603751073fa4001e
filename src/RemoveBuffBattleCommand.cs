/*
 * Published with no data by BuffBattleViewModelBase.ExecuteRemoveBuffBattle.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class RemoveBuffBattleCommand : ViewModelCommand
{
		
}
