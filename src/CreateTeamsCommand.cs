/*
 * Carries the list of realtime players used to create the teams.
 */
using Core.MVVM;
using System.Collections.Generic;

public class CreateTeamsCommand : ICommand
{
  public List<PlayerRealtime> Argument {get;set;}
}
