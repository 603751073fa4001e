/*
 * Parameterless command type; its class alone names the request.
 */
using uFrame.MVVM.ViewModels;

public class SubDismissalCommand : ViewModelCommand
{
}
