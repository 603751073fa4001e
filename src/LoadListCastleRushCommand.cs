/*
 * Marker command with no members, identified only by its type.
 */
using uFrame.MVVM.ViewModels;

public class LoadListCastleRushCommand : ViewModelCommand
{
}
