/*
 * Payload for GuildIconPopupViewModelBase's UpdateUi signal, holding no fields.
 */
using uFrame.MVVM.ViewModels;

public class UpdateUiCommand : ViewModelCommand
{
}
