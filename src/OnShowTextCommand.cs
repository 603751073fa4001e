/*
 * Holds no data of its own beyond the inherited command members.
 */
using uFrame.MVVM.ViewModels;

public class OnShowTextCommand : ViewModelCommand
{
}
