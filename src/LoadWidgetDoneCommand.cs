/*
 * Another view model command that adds nothing to its base.
 */
using uFrame.MVVM.ViewModels;

public class LoadWidgetDoneCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    
    public LoadWidgetDoneCommand() {
    }
}
