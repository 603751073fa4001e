/*
 * Carries no argument; only its type and sender reach the handler.
 */
using uFrame.MVVM.ViewModels;

public class OnLoadTextCommand : ViewModelCommand
{
}
