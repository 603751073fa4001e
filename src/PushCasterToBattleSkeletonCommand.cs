/*
 * Command to push the caster to the battle skeleton; it has no payload.
 */
using Core.MVVM;

public class PushCasterToBattleSkeletonCommand : ICommand
{
}
