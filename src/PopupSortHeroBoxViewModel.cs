/*
 * Concrete hero sort popup view model; adds nothing to its generated base.
 */
using UnityEngine;

[uFrame.Attributes.ViewModel()]
public class PopupSortHeroBoxViewModel : PopupSortHeroBoxViewModelBase
{
    public PopupSortHeroBoxViewModel(string id) : base(id)
    {
    }
}
