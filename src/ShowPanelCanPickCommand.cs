/*
 * Carries a can-pick flag together with the list of integer panel indices.
 */
using Core.MVVM;
using System.Collections.Generic;

public class ShowPanelCanPickCommand : ICommand
{
  public bool CanPick { get; set; }
  public List<int> Panels { get; set; }
}
