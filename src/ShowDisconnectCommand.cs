/*
 * Carries the list of realtime players for the disconnect display.
 */
using Core.MVVM;
using System.Collections.Generic;

public class ShowDisconnectCommand : ICommand
{
  public List<PlayerRealtime> Argument {get;set;}
}
