/*
 * Next-wave animation command with no fields; only its type distinguishes it.
 */
using Core.MVVM;

public class AnimationForNextWaveCommand : ICommand
{
}
