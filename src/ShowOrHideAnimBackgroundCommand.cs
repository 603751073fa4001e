/*
 * Carries a show/hide flag, a callback and a name for an animated background.
 */
using Core.MVVM;
using System;

public class ShowOrHideAnimBackgroundCommand : ICommand
{
    public bool IsShow { get; set; }
    public Action Callback { get; set; }
    public string Name { get; set; }
}
