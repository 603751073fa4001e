/*
 * Holds no data; only the inherited sender reaches its handler.
 */
using uFrame.MVVM.ViewModels;

public class OpenSocialMenuCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    
    public OpenSocialMenuCommand() {
    }
}
