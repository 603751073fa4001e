/*
 * Empty ViewModelCommand subclass; only its type identifies this command, with no extra data.
 */
using uFrame.MVVM.ViewModels;

public class CloseUpgradeFormationCommand : ViewModelCommand
{
}
