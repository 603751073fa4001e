/*
 * Finish-battle command; it declares no members beyond implementing ICommand.
 */
using Core.MVVM;

public class FinishBattleCommand : ICommand
{
}
