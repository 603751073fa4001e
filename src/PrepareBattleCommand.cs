/*
 * Battle preparation command with no data; only its type identifies it.
 */
using Core.MVVM;

public class PrepareBattleCommand : ICommand
{
}
