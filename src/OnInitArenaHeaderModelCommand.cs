/*
 * A bare command with no payload beyond the base command's members.
 */
using uFrame.MVVM.ViewModels;

public class OnInitArenaHeaderModelCommand : ViewModelCommand
{
}
