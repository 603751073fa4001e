/*
 * Holds one boolean to enable or disable the overlay.
 */
using Core.MVVM;

public class SetEnableForOverlayCommand : ICommand
{
  public bool Argument {get;set;}
}
