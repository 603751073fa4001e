/*
 * Argument-free commands for showing and hiding a pop-up.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
public class ShowPopupSystemCommand : ViewModelCommand
{

}

public class HidePopupSystemCommand : ViewModelCommand
{

}
