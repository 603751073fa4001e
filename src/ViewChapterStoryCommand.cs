/*
 * Empty command object that ExecuteViewChapterStory sends through the ViewChapterStory signal.
 */
using uFrame.MVVM.ViewModels;
public class ViewChapterStoryCommand : ViewModelCommand {
}
