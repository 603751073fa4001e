/*
 * Empty ViewModelCommand subclass carrying no data of its own.
 */
using uFrame.MVVM.ViewModels;

public class UpdateAboutCommand : ViewModelCommand
{
}
