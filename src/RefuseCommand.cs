/*
 * Empty command type whose class alone identifies the request.
 */
using uFrame.MVVM.ViewModels;

public class RefuseCommand : ViewModelCommand
{
}
