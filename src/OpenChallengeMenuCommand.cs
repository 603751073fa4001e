/*
 * Argument-free command whose empty constructor leaves only base state.
 */
using uFrame.MVVM.ViewModels;

public class OpenChallengeMenuCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    
    public OpenChallengeMenuCommand() {
    }
}
