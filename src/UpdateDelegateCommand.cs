/*
 * Empty command type identified only by its class.
 */
using uFrame.MVVM.ViewModels;

public class UpdateDelegateCommand : ViewModelCommand
{
}
