/*
 * Empty command type that a page's ClickThisPage signal carries to PageControllerBase and
 * HelpMenuController.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;


public class ClickThisPageCommand : ViewModelCommand
{
	
}
