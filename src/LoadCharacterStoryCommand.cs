/*
 * Empty command object that ExecuteLoadCharacterStory sends through the LoadCharacterStory signal.
 */
using uFrame.MVVM.ViewModels;
public class LoadCharacterStoryCommand : ViewModelCommand {
}
