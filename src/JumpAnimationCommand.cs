/*
 * Carries one float, JumpTo, for a jump animation.
 */
using Core.MVVM;

public class JumpAnimationCommand : ICommand
{
  public float JumpTo {get;set;}
}
