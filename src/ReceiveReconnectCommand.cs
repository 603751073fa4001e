/*
 * Carries the list of realtime players received on reconnect.
 */
using Core.MVVM;
using System.Collections.Generic;

public class ReceiveReconnectCommand : ICommand
{
  public List<PlayerRealtime> Argument {get;set;}
}
