/*
 * Controls the screen showing a friend's profile: on initialization a coroutine adds five
 * friend-hero slot view models, one per frame, and the deck loaders fill those slots from the
 * friend's arena or raid deck, hiding spare slots. Other commands hand off to actions or the
 * friend service: adding a friend hides the add option in the action's callback, sending honor
 * refreshes the remaining send time, and opening the hero list fetches the friend's heroes before
 * opening the friend hero screen.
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


public class FriendScreenController : FriendScreenControllerBase
{
    public override void InitializeFriendScreen(FriendScreenViewModel viewModel)
    {
        base.InitializeFriendScreen(viewModel);
        // Both handlers are empty, so the subscription only starts the coroutine and ignores any
        // error it raises.
        Observable.FromCoroutine(() => InitHeroSlots(viewModel)).Subscribe(i => { }, _ => { });
    }

    public override void AddFriend(FriendScreenViewModel viewModel)
    {
        base.AddFriend(viewModel);
        var add_friend = new AddFriendAction() { FriendId = viewModel.UserId, FriendName = viewModel.Nickname };
        add_friend.Execute(() => { viewModel.ShowAdd = false; });
    }


    public override void Attack(FriendScreenViewModel viewModel)
    {
        base.Attack(viewModel);
        Service<UserFriendService>.Instance.Attack(viewModel.UserId);
    }

    public override void LoadDefaultDeck(FriendScreenViewModel viewModel)
    {
        base.LoadDefaultDeck(viewModel);
        // The default deck is the arena deck.
        LoadArenaDeck(viewModel);
    }

    private IEnumerator InitHeroSlots(FriendScreenViewModel viewModel)
    {
        for (int i = 0; i < 5; i++)
        {
            var friendHero = this.CreateViewModel<FriendHeroViewModel>();
            viewModel.ListHero.Add(friendHero);
            yield return null;
        }
    }

    private void LoadDeck(FriendScreenViewModel viewModel, List<UserHero> listHero)
    {
        // ShowHero records whether the deck has any hero; with an empty list every slot stays
        // hidden.
        viewModel.ShowHero = listHero.Count > 0;
        //Hide all;
        foreach (var ch in viewModel.ListHero)
        {
            ch.Visible = false;
        }

        // Heroes fill slots in order; heroes beyond the slot count (5 once initialization
        // finishes) are not shown, and a load before all slots exist fills fewer.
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

    public override void LoadArenaDeck(FriendScreenViewModel viewModel)
    {
        base.LoadArenaDeck(viewModel);
        viewModel.DeckName = "ArenaDeck";
        LoadDeck(viewModel, viewModel.FriendDeck.ListArenaHero);
    }
    public override void LoadRaidDeck1(FriendScreenViewModel viewModel)
    {
        base.LoadRaidDeck1(viewModel);
        viewModel.DeckName = "RaidDeck";
        LoadDeck(viewModel, viewModel.FriendDeck.ListRaidHero1);
    }

    public override void SendHonor(FriendScreenViewModel viewModel)
    {
        base.SendHonor(viewModel);

        var send_honor = new SendHonorAction(){FriendId = viewModel.UserId, Nickname = viewModel.Nickname}; 
        send_honor.Execute( () => {
            // The remaining honor time is re-read from the service for this friend once the
            // action's callback runs.
            viewModel.RemainSendPointTime = Service<UserFriendService>.Instance.GetRemainHonorTime(viewModel.UserId);                 
        });
        
    }
    
    public override void OpenHeroList(FriendScreenViewModel viewModel)
    {
        base.OpenHeroList(viewModel);
        // The screen opens only from the service callback, and BeforeShow copies the fetched list
        // and the friend's UserId into the new screen model before it is shown.
        Service<UserFriendService>.Instance.GetFriendHeroList(viewModel.UserId, (listHero) =>
        {
            uFrameKernel.Instance.Publish(new OpenScreenCommand()
            {
                ContentType = typeof(FriendHeroScreenViewModel),
                BeforeShow = (model) =>
                {
                    var heroScreenViewModel = (FriendHeroScreenViewModel)model;
                    heroScreenViewModel.HeroBox.CustomHeroList = listHero;
                    heroScreenViewModel.UserId = viewModel.UserId;
                }
            });
        });
    }    
   }
