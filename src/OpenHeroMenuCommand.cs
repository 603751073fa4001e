/*
 * Declares no argument; its empty constructor leaves only inherited members.
 */
using uFrame.MVVM.ViewModels;

public class OpenHeroMenuCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    
    public OpenHeroMenuCommand() {
    }
}
