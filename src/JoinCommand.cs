/*
 * Payload for GuildInfoPopupViewModelBase's Join signal; it carries no fields.
 */
using uFrame.MVVM.ViewModels;

public class JoinCommand : ViewModelCommand
{
}
