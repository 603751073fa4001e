/*
 * Holds a show/hide flag plus an integer index for the hand cursor.
 */
using Core.MVVM;

public class ShowOrHideHandCursorCommand : ICommand
{
  public bool Argument {get;set;}
  public int Index { get; set; }
}
