/*
 * Empty command object that ExecuteLoadCharacterStoryMenu sends through the LoadCharacterStoryMenu
 * signal.
 */
using uFrame.MVVM.ViewModels;
public class LoadCharacterStoryMenuCommand : ViewModelCommand {
}
