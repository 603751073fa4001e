/*
 * Empty command object that ExecuteViewCharacterStory sends through the ViewCharacterStory signal.
 */
using uFrame.MVVM.ViewModels;
public class ViewCharacterStoryCommand : ViewModelCommand {
}
