/*
 * Concrete info popup view model with a plain GuildMember list that starts empty rather than null.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;

public class GuildInfoPopupViewModel : GuildInfoPopupViewModelBase
{
    public List<GuildMember> ListGuildMember = new List<GuildMember>();
    public GuildInfoPopupViewModel(string id) : base(id)
    {
    }
}
