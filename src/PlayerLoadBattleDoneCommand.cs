/*
 * Carries the list of realtime players reported as done loading the battle.
 */
using Core.MVVM;
using System.Collections.Generic;

public class PlayerLoadBattleDoneCommand : ICommand
{
  public List<PlayerRealtime> Argument {get;set;}
}
