/*
 * Published with no data by BattleResultShowUpViewModelBase.ExecuteShowRewards.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class ShowRewardsCommand : ViewModelCommand
{

	

}
