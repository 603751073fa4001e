/*
 * A view model command that adds nothing to its base.
 */
using uFrame.MVVM.ViewModels;

public class LoadWidgetCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    
    public LoadWidgetCommand() {
    }
}
