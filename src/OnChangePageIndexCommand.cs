/*
 * Carries no data beyond what ViewModelCommand gives, such as Sender.
 */
using uFrame.MVVM.ViewModels;

public class OnChangePageIndexCommand : ViewModelCommand
{
}
