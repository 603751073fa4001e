/*
 * Empty ViewModelCommand subclass whose type alone marks the command, adding no fields or
 * behaviour.
 */
using uFrame.MVVM.ViewModels;

public class ConfirmUpgradeFormationCommand : ViewModelCommand
{
}
