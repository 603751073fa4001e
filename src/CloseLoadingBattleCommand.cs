/*
 * Command to close battle loading; it carries no data at all.
 */
using Core.MVVM;

public class CloseLoadingBattleCommand : ICommand
{
}
