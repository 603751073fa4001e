/*
 * Empty command that the LoadNews signal carries to NewsControllerBase.LoadNewsHandler.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;


public class LoadNewsCommand : ViewModelCommand
{
	
}
