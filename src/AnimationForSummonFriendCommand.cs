/*
 * Summon-friend animation command with no payload; it only implements ICommand.
 */
using Core.MVVM;

public class AnimationForSummonFriendCommand : ICommand
{
}
