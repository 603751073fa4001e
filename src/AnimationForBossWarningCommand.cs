/*
 * Boss warning command; it has no fields, so only its type tells handlers apart.
 */
using Core.MVVM;

public class AnimationForBossWarningCommand : ICommand
{
}
