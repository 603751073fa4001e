/*
 * Field-less command type derived from ViewModelCommand, carrying nothing.
 */
using uFrame.MVVM.ViewModels;

public class LoadMemberListCommand : ViewModelCommand
{
}
