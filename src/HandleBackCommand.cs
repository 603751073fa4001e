/*
 * Published with no data by BattleLoseViewModelBase.ExecuteHandleBack.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class HandleBackCommand : ViewModelCommand
{

	

}
