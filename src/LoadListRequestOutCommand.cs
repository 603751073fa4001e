/*
 * Marker command with no fields, distinguished from others by type.
 */
using uFrame.MVVM.ViewModels;

public class LoadListRequestOutCommand : ViewModelCommand
{
}
