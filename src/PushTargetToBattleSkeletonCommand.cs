/*
 * Command to push the target to the battle skeleton; it has no payload.
 */
using Core.MVVM;

public class PushTargetToBattleSkeletonCommand : ICommand
{
}
