/*
 * Keeps a progress record for each stage of the castle tower's master configuration, held in the
 * TempData store. OnInit reads the saved user stages and fills the rest of the tower with
 * placeholder records. It opens the stage that follows the furthest cleared one. Lookups create a
 * record on demand. ClearStage marks a stage cleared and moves the user's castle floor to the next
 * stage index.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;

public class TowerService : Service<TowerService> {
	protected override void OnInit () {
		List<UserTowerStage> listTowerStage = DataService<long, UserData>.Instance.GetAll<UserTowerStage>();
		MasterCastleTower towerMaster = GetMasterCastleTower();

		// indexLevel is the furthest stage index with any saved record, and indexOpenned is the
		// furthest cleared one. Both stay -1 when there are no records.
		int indexLevel = -1;
		int indexOpenned = -1;
		foreach (var item in listTowerStage) {
			int index = towerMaster.IndexOfStage(item.MasterId);
			indexLevel = Math.Max (indexLevel, index);
			if (item.IsClear && indexOpenned < index) {
				indexOpenned = index;
			}
		}
		// Placeholders are made only for stages beyond indexLevel. Example: records at indices 0
		// and 1, both cleared, in a five-stage tower give placeholders for 2, 3 and 4, with 2
		// opened. With no records every stage is created and index 0 is opened.
		for (int i = indexLevel+1; i < towerMaster.Stages.Count; i++) {
			UserTowerStage us = CreateUserModel (towerMaster.Stages [i]);
			if (i == indexOpenned + 1) {
				us.IsOpen = true;
			}
			Service<TempData>.Instance.PutFakeModel(us);
		}
	}
		
	private UserTowerStage CreateUserModel(long masterId) {
		return new UserTowerStage () {
			Id = -1,
			MasterId = masterId,
			IsOpen = false,
			IsClear = false,
			PlayedTimes = 0
		};
	}

	public MasterCastleTower GetMasterCastleTower() {
		return DataService<long, MasterData>.Instance.GetOne<MasterCastleTower> ();
	}

	public MasterCastleStage GetMasterCasteStageById(long id) {
		return DataService<long, MasterData>.Instance.Get<MasterCastleStage>(id);
	}

	public List<MasterCastleStage> GetAllMasterStages() {
		return DataService<long, MasterData>.Instance.GetAll<MasterCastleStage>();
	}

	public List<UserTowerStage> GetAllUserTowerStages() {
		return Service<TempData>.Instance.GetAll<UserTowerStage>();
	}

	public UserTowerStage GetOrCreateUserTowerStage(long masterStageId) {
		if (masterStageId <= 0) {
			return null;
		}
		// The first record with this master id is returned. If none exists, a closed, uncleared
		// one with Id -1 is created and stored.
		UserTowerStage result = Service<TempData>.Instance.GetAll<UserTowerStage>().FirstOrDefault(x => {
			return x.MasterId == masterStageId;
		});
		if (result == null) {
			result = CreateUserModel(masterStageId);
			Service<TempData>.Instance.PutFakeModel(result);
		}
		return result;
	}

	public UserTowerStage GetOpenUnClearTowerStage() {
		MasterCastleTower towerConfig = GetMasterCastleTower();
		// Walks the stages in tower order, so the lowest open and uncleared stage is returned.
		// Records are created for any stages passed on the way.
		foreach (var towerItemId in towerConfig.Stages) {
			MasterCastleStage towerItem = GetMasterCasteStageById(towerItemId);
			UserTowerStage user = GetOrCreateUserTowerStage(towerItem.Id);
			if (user != null && user.IsOpen && !user.IsClear) {
				return user;
			}		
		}
		return null;
	}

	public void UpdateUserTowerStage(UserTowerStage user) {
		Service<TempData>.Instance.Put<UserTowerStage>(user);
	}

	public void ClearStage(UserTowerStage currentStage) {
		currentStage.IsClear = true;
		UpdateUserTowerStage (currentStage);
		MasterCastleTower towerMaster =  Service<TowerService>.Instance.GetMasterCastleTower();
		// Takes the next stage index, clamped to the last stage. Clearing index 4 of five stages
		// gives 5, which is stored as 4.
		int indexStage = towerMaster.Stages.IndexOf(currentStage.MasterId) + 1;
		if (indexStage >= towerMaster.Stages.Count) {
			indexStage = towerMaster.Stages.Count - 1;
		}
		Service<UserInfoService> .Instance.UserInfo.CastleFloor = indexStage;
	}

	public void DeleteUserTowerStage(UserTowerStage user) {
		// Only logs an error; no record is removed.
		Debug.LogError ("DeleteUserTowerStage");
	}
}
