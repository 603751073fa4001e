/*
 * An argument-free command whose constructor does nothing beyond the base.
 */
using uFrame.MVVM.ViewModels;

public class OpenQuestMenuCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    
    public OpenQuestMenuCommand() {
    }
}
