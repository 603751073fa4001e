/*
 * Empty command; BattleCampaignView's start-battle handler receives it but reads nothing from it.
 */
using Core.MVVM;

public class AnimationForStartBattleCommand : ICommand
{
}
