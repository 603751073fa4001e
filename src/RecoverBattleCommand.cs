/*
 * Battle recovery command; it declares no members beyond ICommand.
 */
using Core.MVVM;

public class RecoverBattleCommand : ICommand
{
}
