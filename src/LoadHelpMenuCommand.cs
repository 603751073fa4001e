/*
 * Empty command raised by HelpMenuViewModelBase.ExecuteLoadHelpMenu to ask for the help page list.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;


public class LoadHelpMenuCommand : ViewModelCommand
{
	
}
