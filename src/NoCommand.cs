/*
 * Payload that GuildConfirmIconPopupViewModelBase.ExecuteNo pushes through the No signal.
 */
using uFrame.MVVM.ViewModels;

public class NoCommand : ViewModelCommand
{
}
