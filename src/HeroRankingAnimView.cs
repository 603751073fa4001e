/*
 * Shows an animated hero for one ranking entry, inside a slot that the screen view assigns.
 * HeroAnimChanged creates the animation view, and NumChanged stores the rank number.
 * HeroRankChanged fills the slot's rank and name text and loads the hero's animation. It does
 * nothing until both the animation view model and the slot are present.
 */
using UnityEngine;
using TMPro;

public class HeroRankingAnimView : HeroRankingAnimViewBase
{
    public GameObject HeroAnimPrefab;
    private HeroAnimSlot _heroAnimSlot;
    private int _num;

    private uFrame.MVVM.Views.ViewBase _heroAnimView;

    public void SetHeroAnimSlot(HeroAnimSlot heroAnimSlot)
    {
        _heroAnimSlot = heroAnimSlot;
    }

    public override void HeroAnimChanged(HeroAnimationViewModel arg1)
    {
        base.HeroAnimChanged(arg1);
        if (arg1 != null)
        {
            _heroAnimView = InstantiateView(HeroAnimPrefab, arg1);
            _heroAnimView.transform.SetParent(transform);
            _heroAnimView.transform.localPosition = Vector3.zero;
            // The scale comes from the view model, so the animation's size is set per entry.
            _heroAnimView.transform.localScale = Vector3.one * HeroRankingAnim.Scale;
            _heroAnimView.gameObject.SetActive(true);
        }
    }

    public override void HeroRankChanged(HeroRank heroRank)
    {
        base.HeroRankChanged(heroRank);

        HeroAnimationViewModel viewModel = HeroRankingAnim.HeroAnim;
        if (viewModel != null && _heroAnimSlot != null)
        {
            if (_heroAnimView != null)
            {
                // The animation is hidden when the rank is null and shown otherwise.
                _heroAnimView.gameObject.SetActive(heroRank != null);
            }

            // Uses the number last stored by NumChanged, or 0 if it has not run yet.
            _heroAnimSlot.Rank.text = HeroRankingIconView.GetTextRank(_num, heroRank);
            if (heroRank == null)
            {
                _heroAnimSlot.Name.text = string.Empty;
            }
            else
            {
                // If the master hero id is not positive, or no hero is created, the name text
                // keeps its previous value.
                if (heroRank.MasterHeroId > 0)
                {
                    UserHero userHero = Service<TutorialService>.Instance.CreateUserHeroMinRarity(heroRank.MasterHeroId);
                    if (userHero != null)
                    {
                        viewModel.Hero = userHero;
                        viewModel.ExecuteOnLoadAnimation(userHero);
                        _heroAnimSlot.Name.text = userHero.HeroAttr.Name;
                    }
                }
            }
        }
    }

    public override void NumChanged(int arg1)
    {
        base.NumChanged(arg1);
        _num = arg1;
    }
} 
