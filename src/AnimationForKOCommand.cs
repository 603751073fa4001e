/*
 * Knockout animation command; it declares no members beyond implementing ICommand.
 */
using Core.MVVM;

public class AnimationForKOCommand : ICommand
{
}
