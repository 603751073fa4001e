/*
 * A uFrame view-model command that declares no fields or argument.
 */
using uFrame.MVVM.ViewModels;

public class LoadArenaCommand : ViewModelCommand
{
}
