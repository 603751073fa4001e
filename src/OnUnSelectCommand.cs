/*
 * Empty command type sent through the view model's unselect signal.
 */
using Core.MVVM;

public class OnUnSelectCommand : ICommand
{
	
}
