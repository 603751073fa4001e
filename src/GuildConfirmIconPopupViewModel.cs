/*
 * Concrete confirm-icon popup view model that only forwards its id to the base.
 */
using uFrame.MVVM.ViewModels;

public class GuildConfirmIconPopupViewModel : GuildConfirmIconPopupViewModelBase
{
    public GuildConfirmIconPopupViewModel(string id) : base(id)
    {
    }
}
