/*
 * Empty command; BattleCampaignView's load-done handler receives it but reads nothing from it.
 */
using Core.MVVM;

public class LoadBattleDoneCommand : ICommand
{
}
