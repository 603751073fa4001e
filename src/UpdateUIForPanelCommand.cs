/*
 * Carries the list of integer panel indices whose UI needs updating.
 */
using Core.MVVM;
using System.Collections.Generic;

public class UpdateUIForPanelCommand : ICommand
{
  public List<int> Panels { get; set; }
}
