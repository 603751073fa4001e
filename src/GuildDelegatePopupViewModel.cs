/*
 * Concrete delegate popup view model that adds nothing to its generated base.
 */
using uFrame.MVVM.ViewModels;

public class GuildDelegatePopupViewModel : GuildDelegatePopupViewModelBase
{
    public GuildDelegatePopupViewModel(string id) : base(id)
    {
    }
}
