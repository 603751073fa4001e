/*
 * Payload that GuildIconPopupViewModelBase.ExecuteOnOk sends; it has no fields.
 */
using uFrame.MVVM.ViewModels;

public class OnOkCommand : ViewModelCommand
{
}
