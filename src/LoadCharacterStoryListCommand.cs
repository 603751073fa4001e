/*
 * Empty command object that ExecuteLoadCharacterStoryList sends through the LoadCharacterStoryList
 * signal.
 */
using uFrame.MVVM.ViewModels;
public class LoadCharacterStoryListCommand : ViewModelCommand {
}
