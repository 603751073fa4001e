/*
 * Holds one boolean to show or hide the continue popup.
 */
using Core.MVVM;

public class ShowOrHidePopupContinueCommand : ICommand
{
  public bool Argument {get;set;}
}
