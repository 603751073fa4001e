/*
 * Holds one boolean to show or hide the coop element.
 */
using Core.MVVM;

public class ShowOrHideCoopCommand : ICommand
{
  public bool Argument {get;set;}
}
