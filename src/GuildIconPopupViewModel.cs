/*
 * Concrete icon popup view model adding a plain, non-reactive AfterClose callback field.
 */
using System;
using uFrame.MVVM.ViewModels;

public class GuildIconPopupViewModel : GuildIconPopupViewModelBase
{
    public Action AfterClose;
    public GuildIconPopupViewModel(string id) : base(id)
    {
    }
}
