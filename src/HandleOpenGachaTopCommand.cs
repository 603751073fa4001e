/*
 * Published with no data by BattleLoseViewModelBase.ExecuteHandleOpenGachaTop.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class HandleOpenGachaTopCommand : ViewModelCommand
{

	

}
