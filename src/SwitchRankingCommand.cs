/*
 * A uFrame view-model command carrying no argument; it adds no fields.
 */
using uFrame.MVVM.ViewModels;

public class SwitchRankingCommand : ViewModelCommand
{
}
