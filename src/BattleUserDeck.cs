/*
 * Battle-side copy of a deck: its formation and its heroes, each with a slot index.
 */
using System.Collections.Generic;
using UnityEngine;

[FirstLetterLowercase]
public class BattleUserDeck: UserModel {
    public BattleUserDeck() {}

	//slots
	public List<BattleUserHeroSlot> HeroesSlot {get;set;}
	public UserFormation UserFormation {get;set;}
}
