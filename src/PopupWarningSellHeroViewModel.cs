/*
 * Concrete sell-hero warning popup view model; adds nothing to its generated base.
 */
using UnityEngine;

[uFrame.Attributes.ViewModel()]
public class PopupWarningSellHeroViewModel : PopupWarningSellHeroViewModelBase
{
    public PopupWarningSellHeroViewModel(string id) : base(id)
    {
    }
}
