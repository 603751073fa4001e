/*
 * Carries the list of realtime players involved in leaving the battle.
 */
using Core.MVVM;
using System.Collections.Generic;

public class LeaveBattleCommand : ICommand
{
  public List<PlayerRealtime> Argument {get;set;}
}
