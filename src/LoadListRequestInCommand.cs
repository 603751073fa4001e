/*
 * Empty ViewModelCommand subclass used purely as a type tag.
 */
using uFrame.MVVM.ViewModels;

public class LoadListRequestInCommand : ViewModelCommand
{
}
