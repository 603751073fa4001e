/*
 * A command without arguments; its constructor sets nothing.
 */
using uFrame.MVVM.ViewModels;

public class OpenAdventureMenuCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    
    public OpenAdventureMenuCommand() {
    }
}
