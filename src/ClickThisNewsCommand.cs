/*
 * Empty command type that the news click signal carries to
 * NewsControllerBase.ClickThisNewsHandler.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;


public class ClickThisNewsCommand : ViewModelCommand
{
	
}
