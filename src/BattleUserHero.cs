/*
 * Battle-side copies of a hero and of a hero placed in a deck slot. A hero's plain fields are
 * copied to and from UserHero by a dictionary round trip, and its equips are copied one by one
 * into new UserEquip objects.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[FirstLetterLowercase]
public class BattleUserHero: UserModel {
	public BattleUserHero() {
		Equips = new List<UserEquip>();
	}

    //HeroData
	public Int64 MasterId {get;set;}
	public int Level {get;set;}
	public RarityType Rarity {get;set;}
	public int MaxLevel {get;set;}
	public Int64 CurrentSkinId {get;set;}
	public List<EquipStat> SkinStats {get;set;}

    //UserHero
	public List<UserEquip> Equips {get;set;}

	public void ParseFromUserHero(HeroBase userHero) {
		ParseDict (userHero.GetDict ());

		Equips = new List<UserEquip>();
		// Each equip is rebuilt from its dictionary, so the battle hero holds its own equip
		// objects, not the source hero's.
		foreach (var item in userHero.EquipsForBattle) {
			UserEquip userEquip = new UserEquip ();
			userEquip.ParseDict (item.GetDict ());
			Equips.Add (userEquip);
		}
	}

	public UserHero ConvertToUserHero() {
		UserHero retValue = new UserHero ();
		retValue.ParseDict (GetDict ());

		retValue.SetEquipsForBattle (new List<UserEquip> ());
		foreach (var item in Equips) {
			UserEquip userEquip = new UserEquip ();
			userEquip.ParseDict (item.GetDict ());
			retValue.EquipsForBattle.Add (userEquip);
		}
			
		return retValue;
	}
}

[FirstLetterLowercase]
public class BattleUserHeroSlot: BaseModel {
	public BattleUserHeroSlot() {}

	public BattleUserHero Hero {get;set;}
	public int SlotIndex {get;set;}
}
