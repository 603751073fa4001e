/*
 * Sell-hero view model that adds a plain CurrentTab field, which no binding observes.
 */
using UnityEngine;

[uFrame.Attributes.ViewModel()]
public class SellHeroViewModel : SellHeroViewModelBase
{
    public MenuTabType CurrentTab;

    public SellHeroViewModel(string id) : base(id)
    {
    }
}
