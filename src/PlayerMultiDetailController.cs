/*
 * Builds one player's detail view model for a multiplayer room slot. The slot's player record
 * supplies the name, avatar, whether the player is the local user, and the ready state; the host
 * flag comes from the isHost argument. The player's deck string is parsed into a BattleUserDeck
 * and expanded through BattleModelService into a formation, heroes and hero slots. One hero icon
 * is added per returned hero, and the list is cleared first so repeated loads do not duplicate
 * icons.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerMultiDetailController : PlayerMultiDetailControllerBase
{
    public PlayerMultiDetailController()
    {
    }

    public override void InitializePlayerMultiDetail(PlayerMultiDetailViewModel viewModel)
    {
        base.InitializePlayerMultiDetail(viewModel);
    }

    public override void LoadPlayerMultiDetail(PlayerMultiDetailViewModel viewModel, bool isHost)
    {
        base.LoadPlayerMultiDetail(viewModel, isHost);

        viewModel.Heroes.Clear();

        var myId = Service<UserInfoService>.Instance.UserInfo.Id;

        viewModel.PlayerName = viewModel.PlayerMulti.Player.Value.Name;
        viewModel.Avatar = viewModel.PlayerMulti.Player.Value.AvatarId;
        // IsOwner means this slot belongs to the local user, not that the player owns the room;
        // room ownership arrives separately as isHost.
        viewModel.IsOwner = viewModel.PlayerMulti.Player.Value.UserId == myId;
        viewModel.IsHost = isHost;

        viewModel.IsReady = viewModel.PlayerMulti.State == 2; // empty = 0, waiting = 1, ready = 2

        UserFormation userFormation = null;
        List<UserHero> userHeroes = null;
        List<UserHeroSlot> heroSlots = null;

        var playerDeckDict = Parser.GetDict(viewModel.PlayerMulti.Player.Value.Deck);
        Debug.Log(viewModel.PlayerMulti.Player.Value.Deck);
        var battleUserDeck = new BattleUserDeck();
        battleUserDeck.ParseDict(playerDeckDict);

        Service<BattleModelService>.Instance.GetUserDeckInfoFromBattleUserDeck(battleUserDeck, out userFormation, out userHeroes, out heroSlots);

        viewModel.UserFormation = userFormation;
        viewModel.UserHeroes = userHeroes;
        viewModel.UserHeroSlots = heroSlots;

        foreach (var userHero in userHeroes)
        {
            var heroViewModel = this.CreateViewModel<HeroIconViewModel>();

            heroViewModel.Hero = userHero;

            viewModel.Heroes.Add(heroViewModel);
        }
    }
}
