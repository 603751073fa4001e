/*
 * End-of-battle animation command with no payload; handlers cannot read any data from it.
 */
using Core.MVVM;

public class AnimationForEndBattleCommand : ICommand
{
}
