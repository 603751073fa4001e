/*
 * Empty command type; carries only what ViewModelCommand provides, such as Sender.
 */
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class CompleteAllStageCommand : ViewModelCommand {
	
	
    
}
