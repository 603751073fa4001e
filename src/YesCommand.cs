/*
 * Payload that GuildConfirmIconPopupViewModelBase.ExecuteYes pushes through the Yes signal.
 */
using uFrame.MVVM.ViewModels;

public class YesCommand : ViewModelCommand
{
}
