/*
 * Field-less ViewModelCommand subclass that carries no data beyond its own type.
 */
using uFrame.MVVM.ViewModels;
public class SelectThisStoryCommand : ViewModelCommand {
}
