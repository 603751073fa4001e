/*
 * Empty command object that ExecuteLoadChapterStoryMenu sends through the LoadChapterStoryMenu
 * signal.
 */
using uFrame.MVVM.ViewModels;
public class LoadChapterStoryMenuCommand : ViewModelCommand {
}
