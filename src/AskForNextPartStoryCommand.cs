/*
 * Empty command object sent through the AskForNextPartStory signal when that command executes.
 */
using uFrame.MVVM.ViewModels;
public class AskForNextPartStoryCommand : ViewModelCommand {
}
