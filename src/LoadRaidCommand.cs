/*
 * A uFrame view-model command with an empty body and no argument.
 */
using uFrame.MVVM.ViewModels;

public class LoadRaidCommand : ViewModelCommand
{
}
