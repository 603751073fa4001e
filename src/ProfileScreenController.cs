/*
 * Controls the player's own profile screen: five friend-hero slot view models are added one per
 * frame at initialization, and LoadListHero fills them from the player's first campaign battle
 * deck, hiding slots past the deck's hero count.
 */
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.Kernel;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM.Services;
using UniRx;


public class ProfileScreenController : ProfileScreenControllerBase
{
    public override void InitializeProfileScreen(ProfileScreenViewModel viewModel)
    {
        base.InitializeProfileScreen(viewModel);
        Observable.FromCoroutine(() => InitHeroSlots(viewModel)).Subscribe(i => { }, _ => { });
    }

    private IEnumerator InitHeroSlots(ProfileScreenViewModel viewModel)
    {
        for (int i = 0; i < 5; i++)
        {
            var friendHero = this.CreateViewModel<FriendHeroViewModel>();
            viewModel.ListHero.Add(friendHero);
            yield return null;
        }

    }

    public override void LoadListHero(ProfileScreenViewModel viewModel)
    {
        base.LoadListHero(viewModel);
        // Index 0 of the BattleCampaign decks is used as the main deck, and the result is used
        // without a null check.
        var mainDeck = Service<UserBattleDeckService>.Instance.GetUserDeckByBattleTypeAndIndex(MasterBattleType.BattleCampaign, 0);
        LoadDeck(viewModel, mainDeck.GetAllUserHero());
    }

    private void LoadDeck(ProfileScreenViewModel viewModel, List<UserHero> listHero)
    {
        //Hide all;
        foreach (var ch in viewModel.ListHero)
        {
            ch.Visible = false;
        }

        // There is no ShowHero flag here, unlike the friend screen; an empty deck just leaves all
        // slots hidden.
        for (int i = 0; i < viewModel.ListHero.Count; i++)
        {
            var ch = viewModel.ListHero[i];
            if (i < listHero.Count)
            {
                ch.Hero = listHero[i];
                ch.Visible = true;
            }
        }
    }
}
