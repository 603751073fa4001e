/*
 * Marker command; its type alone tells handlers what was requested.
 */
using uFrame.MVVM.ViewModels;

public class GuildLevelUpCommand : ViewModelCommand
{
}
