/*
 * Empty ViewModelCommand subclass with no fields; its type is its whole content.
 */
using uFrame.MVVM.ViewModels;
public class ShowChapterStoryCommand : ViewModelCommand {
}
