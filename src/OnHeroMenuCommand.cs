/*
 * Member-less command class built on ViewModelCommand.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class OnHeroMenuCommand : ViewModelCommand
{

	

}
