/*
 * Converts hero and deck data between the stored user models and the battle models. To build a
 * battle deck, each slotted hero is looked up by id and copied. Going back, each battle hero is
 * converted and the slots are rebuilt from the new heroes' ids. Other methods build a bare
 * UserHero from a leader response or a hero slot, and wrap heroes and slots into a realtime battle
 * player.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class BattleModelService : Service<BattleModelService> {

	public BattleUserDeck GetBattleUserDeckFromUserDeck(UserDeck userDeck){
		BattleUserDeck tmpUserDeck = new BattleUserDeck ();
		tmpUserDeck.Id = userDeck.Id;
		tmpUserDeck.UserFormation = userDeck.UserFormation;
		var tmpListSlot = new List<BattleUserHeroSlot> ();
		foreach (var tmpItemUserHeroSlot in userDeck.UserHeroIdList) {
			// A slot holds only a hero id, so the full hero is read from the shared user data
			// store, and the slot index is kept next to the copied hero.
			UserHero userHero = DataService<long, UserData>.Instance.Get<UserHero> (tmpItemUserHeroSlot.UserHeroId);
			BattleUserHero tmpBattleUserHero = GetBattleUserHeroFromUserHero (userHero);
			BattleUserHeroSlot tmpItemBattleUserHeroSlot = new BattleUserHeroSlot();
			tmpItemBattleUserHeroSlot.Hero = tmpBattleUserHero;
			tmpItemBattleUserHeroSlot.SlotIndex = tmpItemUserHeroSlot.SlotIndex;
			tmpListSlot.Add (tmpItemBattleUserHeroSlot);
		}
		tmpUserDeck.HeroesSlot = tmpListSlot;
		return tmpUserDeck;
	}

	/// <summary>
	/// Does the reverse of GetBattleUserDeckFromUserDeck through out parameters; heroes and slots
	/// come out in the same order, so slots[i] refers to heroes[i].
	/// </summary>
	public void GetUserDeckInfoFromBattleUserDeck (BattleUserDeck userDeckModel, out UserFormation userFormation,out List<UserHero> heroes, out List<UserHeroSlot> slots ) {
		userFormation = userDeckModel.UserFormation;
		List<BattleUserHeroSlot> tmpList = userDeckModel.HeroesSlot;
		heroes = new List<UserHero> ();
		slots = new List<UserHeroSlot> ();
		foreach (var tmpItemList in tmpList) {
			UserHero tmpItemUserHero = tmpItemList.Hero.ConvertToUserHero ();
			heroes .Add (tmpItemUserHero);
			UserHeroSlot tmpItemUserHeroSlot = new UserHeroSlot ();
			tmpItemUserHeroSlot.UserHeroId = tmpItemUserHero.Id;
			tmpItemUserHeroSlot.SlotIndex = tmpItemList.SlotIndex;
			slots.Add (tmpItemUserHeroSlot);
				
		}

	}



	public UserHero GetUserHeroFromLeaderDataResponse(LeaderDataResponse leaderDataResponse){
		UserHero retValue = new UserHero ();
		// The hero gets Id -1 rather than a stored id, and only the fields read from the response
		// are set.
		retValue.Id = -1;
		retValue.SetEquipsForBattle (leaderDataResponse.Equips);
		retValue.MasterId = leaderDataResponse.MasterId;
		retValue.MaxLevel = leaderDataResponse.MaxLevel;
		retValue.Level = leaderDataResponse.Level;
		retValue.Rarity = leaderDataResponse.Rarity;
		retValue.CurrentSkinId = leaderDataResponse.SkinId;
		retValue.SkinStats=leaderDataResponse.SkinStats;
		return retValue;
	}

	public UserHero GetUserHeroFromHeroSlot(HeroSlot heroSlot) {
		UserHero retValue = new UserHero ();
		retValue.MasterId = heroSlot.HeroId;
		retValue.MaxLevel = GameDefine.MAX_LEVEL_OVERLIMIT;
		retValue.Level = heroSlot.Level;
		retValue.Rarity = heroSlot.Rarity;
		return retValue;
	}

	public BattleUserHero GetBattleUserHeroFromUserHero(UserHero userHero) {
		BattleUserHero retValue = new BattleUserHero ();
		retValue.ParseFromUserHero (userHero);
		return retValue;
	}

	public PlayerRealtimeBattle CreatePlayerRealtimeBattle(com.lanbeto.aya2.flatbuffers.multi.Slot slot, UserFormation userFormation, List<UserHero> userHeroes, List<UserHeroSlot> userHeroSlots) {
		PlayerRealtimeBattle retValue = new PlayerRealtimeBattle ();
		retValue.SlotPlayer = slot;
		// Select upcasts each hero so the result is a List<HeroBase>; the list is new but holds
		// the same hero objects, while the slot list is passed on as is.
		retValue.Heroes = userHeroes.Select<UserHero, HeroBase> (x => x).ToList ();
		retValue.UserFormation = userFormation;
		retValue.UserHeroSlots = userHeroSlots;
		return retValue;
	}
}
