/*
 * A bare command with an empty constructor and no fields.
 */
using uFrame.MVVM.ViewModels;

public class OpenGuildMenuCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    
    public OpenGuildMenuCommand() {
    }
}
