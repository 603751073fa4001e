/*
 * Empty command object that ExecuteShowNextPartStory sends through the ShowNextPartStory signal.
 */
using uFrame.MVVM.ViewModels;
public class ShowNextPartStoryCommand : ViewModelCommand {
}
