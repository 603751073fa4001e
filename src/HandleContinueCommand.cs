/*
 * Published with no data by BattleLoseViewModelBase.ExecuteHandleContinue.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class HandleContinueCommand : ViewModelCommand
{

	

}
