/*
 * An empty command type that adds no members to ViewModelCommand.
 */
using uFrame.MVVM.ViewModels;

public class CloseNewbieQuestCommand : ViewModelCommand
{
}
