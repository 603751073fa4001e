/*
 * Declares a team-battle player view model that adds nothing to LeaderBattleViewModel.
 */
using Core.MVVM;

public class TeamBattlePlayerViewModelBase : LeaderBattleViewModel
{
}
