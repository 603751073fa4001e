/*
 * Empty ViewModelCommand subclass with no parameters or state.
 */
using uFrame.MVVM.ViewModels;

public class HidePopupSelectIconCommand : ViewModelCommand
{
}
