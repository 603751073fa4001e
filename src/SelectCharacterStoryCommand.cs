/*
 * Empty command object that ExecuteSelectCharacterStory sends through the SelectCharacterStory
 * signal.
 */
using uFrame.MVVM.ViewModels;
public class SelectCharacterStoryCommand : ViewModelCommand {
}
