/*
 * Payload for GuildIconPopupViewModelBase's UpdateCurrentIcon signal, holding no fields.
 */
using uFrame.MVVM.ViewModels;

public class UpdateCurrentIconCommand : ViewModelCommand
{
}
