/*
 * Payload that GuildIconPopupViewModelBase.ExecuteOnCancel sends; it has no fields.
 */
using uFrame.MVVM.ViewModels;

public class OnCancelCommand : ViewModelCommand
{
}
