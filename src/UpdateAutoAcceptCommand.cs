/*
 * Field-less marker command that a signal can emit as payload.
 */
using uFrame.MVVM.ViewModels;

public class UpdateAutoAcceptCommand : ViewModelCommand
{
}
