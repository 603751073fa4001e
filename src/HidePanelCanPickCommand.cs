/*
 * Carries the list of integer panel indices whose pick state is hidden.
 */
using Core.MVVM;
using System.Collections.Generic;

public class HidePanelCanPickCommand : ICommand
{
  public List<int> Panels { get; set; }
}
