/*
 * Battle creation command with no fields; only its type identifies it.
 */
using Core.MVVM;

public class CreateBattleCommand : ICommand
{
}
