/*
 * Parameterless command type; any needed values live on the view model.
 */
using uFrame.MVVM.ViewModels;

public class LoadListHistoryCommand : ViewModelCommand
{
}
