/*
 * Empty ViewModelCommand subclass; handlers tell it apart only by type.
 */
using uFrame.MVVM.ViewModels;

public class SelectCreateIconCommand : ViewModelCommand
{
}
