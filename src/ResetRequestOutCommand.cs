/*
 * Field-less command class that a signal can carry as payload.
 */
using uFrame.MVVM.ViewModels;

public class ResetRequestOutCommand : ViewModelCommand
{
}
