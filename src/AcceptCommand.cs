/*
 * Empty command type whose class alone identifies the request to handlers.
 */
using uFrame.MVVM.ViewModels;

public class AcceptCommand : ViewModelCommand
{
}
