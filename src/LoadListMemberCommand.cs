/*
 * Payload sent by GuildInfoPopupViewModelBase.ExecuteLoadListMember; holds no data.
 */
using uFrame.MVVM.ViewModels;

public class LoadListMemberCommand : ViewModelCommand
{
}
