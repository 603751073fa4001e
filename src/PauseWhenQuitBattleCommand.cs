/*
 * Pause-on-quit command for battle; it declares no fields.
 */
using Core.MVVM;

public class PauseWhenQuitBattleCommand : ICommand
{
}
