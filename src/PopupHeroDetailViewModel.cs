/*
 * Adds plain fields and a callback to the generated hero-detail view model; unlike its reactive
 * properties, setting these notifies nothing.
 */
using UnityEngine;
using UnityEngine.UI;

[uFrame.Attributes.ViewModel()]
public class PopupHeroDetailViewModel : PopupHeroDetailViewModelBase
{
    public string LastHeroId;
    public HeroIconViewModel RefIcon;

    public PreviousSceneForReviewWhenGoBattle PreviousScene;

    public System.Action CallbackWhenChangeHeroDetail;

    public PopupHeroDetailViewModel(string id) : base(id)
    {
    }
}
