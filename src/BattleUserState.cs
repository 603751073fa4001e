/*
 * Battle operation models for one tick: which skill of which hero was picked, and each user's
 * auto-play flag. BattleOperation copies itself field by field from and into an Operation, so both
 * forms hold the same tick and the same lists in the same order.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[FirstLetterLowercase]
public class BattleSkillPick: BaseModel {
	public BattleSkillPick() {}

	public int HeroIndex {get;set;}
	public int SkillIndex {get;set;}
}

[FirstLetterLowercase]
public class BattleUserState: BaseModel {
	public BattleUserState() {}

	public Int64 UserId {get;set;}
	public bool IsAuto {get;set;}
}

[FirstLetterLowercase]
public class BattleOperation: BaseModel {
	public BattleOperation() {
		SkillsPick = new List<BattleSkillPick> ();
		UsersState = new List<BattleUserState> ();
	}

    public int Tick {get;set;}
	public List<BattleSkillPick> SkillsPick {get;set;}
	public List<BattleUserState> UsersState {get;set;}

	public void ParseFromOperation(Operation operation) {
		Tick = operation.Tick;

		// The lists are replaced rather than appended to, so parsing into a reused object leaves
		// no entries from an earlier operation.
		SkillsPick = new List<BattleSkillPick>();
		foreach (var item in operation.SkillsPick) {
			var battleSkillPickItem = new BattleSkillPick () {
				HeroIndex = item.HeroIndex,
				SkillIndex = item.SkillIndex
			};
			SkillsPick.Add (battleSkillPickItem);
		}

		UsersState = new List<BattleUserState>();
		foreach (var item in operation.UsersState) {
			var battleUserLogItem = new BattleUserState () {
				UserId = item.UserId,
				IsAuto = item.IsAuto
			};
			UsersState.Add (battleUserLogItem);
		}
	}

	public Operation ConvertToOperation() {
		Operation retValue = new Operation ();
		retValue.Tick = Tick;

		// Entries are appended to the new Operation's lists in the order this model holds them.
		foreach (var skillPickItem in SkillsPick) {
			SkillPick skillPick = new SkillPick () {
				HeroIndex = skillPickItem.HeroIndex,
				SkillIndex = skillPickItem.SkillIndex
			};
			retValue.SkillsPick.Add (skillPick);
		}

		foreach (var userStateItem in UsersState) {
			UserState userState = new UserState () {
				UserId = userStateItem.UserId,
				IsAuto = userStateItem.IsAuto
			};
			retValue.UsersState.Add (userState);
		}

		return retValue;
	}
}
