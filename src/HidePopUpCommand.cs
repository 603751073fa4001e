/*
 * Declares an empty, parameterless view-model command for hiding a pop-up.
 */
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class HidePopUpCommand : ViewModelCommand
{
}
