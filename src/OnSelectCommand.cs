/*
 * Empty command type sent through the view model's select signal.
 */
using Core.MVVM;

public class OnSelectCommand : ICommand
{
	
}
