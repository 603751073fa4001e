/*
 * Camera-work push command that holds a single boolean argument.
 */
using Core.MVVM;

public class PushToCameraWorkCommand : ICommand
{
  public bool Argument {get;set;}
}
