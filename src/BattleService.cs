/*
 * Sends each battle mode's result to the server and fills the result data object, calling
 * onComplete on failure as well as on success. For campaign, dungeon and tower, a QuantityData
 * snapshot taken before the request is compared with one taken in the success callback, and the
 * difference is added to the rewards. Dungeon and tower also diff a copy of UserMoney into
 * per-currency rewards through DeltaMoney and GetMoneyRewards. The class also reads and stores
 * arena replays in the user data store, and clamps a rarity to the range a hero's master stats
 * cover.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.lanbeto.aya2.flatbuffers.api;
using com.lanbeto.aya2.flatbuffers.common;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using UnityEngine;

public class BattleService : Service<BattleService>
{
	private static Action feb;

	public void ProcessPendingBattle(Action callback)
	{
		// Passes the callback on to the realtime client's notify-queue processing.
		Service<ApiRealtimeClient>.Instance.ProcessNotifyQueue(callback);
	}

	public bool IsInBattle()
	{
		// Being in battle is judged only by which main screen the home service reports.
		return Service<HomeService>.Instance.MainScreen == MainScreenEnum.Battle;
	}

	public UserBattleReplay GetBattleReplayArena (long id)
	{
		return DataService<long, UserData>.Instance.Get <UserBattleReplay>(id);
	}

	public List<UserBattleReplay> GetAllBattleReplayArena ()
	{
		var all = DataService<long, UserData>.Instance.GetAll<UserBattleReplay> ();
		// Reverses the list returned by GetAll, so callers get the store order backwards.
		all.Reverse ();
		return all;
	}

	public List<UserBattleReplay> GetAllBattleReplayArenaWithSession (long sessionId)
	{
		var repl = DataService<long, UserData>.Instance.GetAll<UserBattleReplay> ().Where (x => x.SessionId == sessionId).ToList ();
		repl.Reverse ();
		return repl;
	}

	public UserBattleReplay GetLastBattleReplayArena ()
	{
		// The list comes back reversed, so its last element is the first entry in the store's
		// order.
		var all = GetAllBattleReplayArena ();
		if ((all.Count) > 0) {
			return all [all.Count - 1];
		}
		return null;
	}

	public void SaveBattleReplaysArena (List<UserBattleReplay> replays, Action<BusinessResult> callBack = null)
	{
		BusinessResult result = new BusinessResult ();
		result.result = 0;
		// The callback reports result 0 for an empty list as well, and it does not wait for the
		// Put completion callbacks.
		if (replays.Count == 0) {
			if (callBack != null) callBack (new BusinessResult{result = 0});
			return;
		}
		foreach (var replay in replays) {
			DataService<long, UserData>.Instance.Put (replay, () => Debug.Log ("Put replay ok"));
		}
		if (callBack != null) callBack (new BusinessResult{result = 0});
	}

	public void SaveBattleCampaign (BattleCampaignResultData data, Action onComplete)
	{
		AdventureMissionEndRequest adventureMissionEndRequest = new AdventureMissionEndRequest {
			UserChapterId = Service<UserChapterService>.Instance.GetCurrentUserChapterId(data.MasterChapter.Id),
			MasterChapterId = data.MasterChapter.Id,
			MasterMissionId = data.MasterMission.Id,
			Difficulty = data.DifficultyType,
			NumNormalMonster = data.NumMonsterDeath,
			NumBossMonster = data.NumBossDeath,
			SummonFriendHelper = data.SummonFriendHelper
		};
		// On a win, the request carries the higher of the stored data.Star and the new value, and
		// data.Star is raised only when the new value is higher. For example, stored 2 and
		// computed 3 sends 3 and sets data.Star to 3, while computed 1 sends 2. A loss sends 0 and
		// leaves data.Star unchanged.
		int newStar = Service<UserChapterService>.Instance.ComputeStarForAdventureMission(data.DifficultyType, data.Time, data.CountHeroDead);
		MasterMission masterMission = DataService<long, MasterData>.Instance.Get<MasterMission>(data.MasterMission.Id);
		MasterRewardPackage masterReward = DataService<long, MasterData>.Instance.Get<MasterRewardPackage> (masterMission.FirstClearReward);
		if (data.BattleResult == BattleResult.Win) {
			if (newStar <= data.Star) {
				adventureMissionEndRequest.Star = data.Star;
			} else {
				adventureMissionEndRequest.Star = newStar;
				data.Star = newStar;
			}
		}else {
			adventureMissionEndRequest.Star = 0;
		}
		data.Exp = data.MasterMission.Exp;

		// This check runs before the request, so it sees the clear state from before the battle.
		// The name is set only for a mission not yet cleared for which the chapter service allows
		// the first-clear display.
		if (!Service<UserChapterService>.Instance.CheckMissionClear (data.MasterMission.Id) && (Service<UserChapterService>.Instance.IsShowFirstClearReward(data.MasterMission.Id))) {
			data.FirstClearRewardName = masterReward.Name;
		}
		// Snapshot taken before sending. The success callback compares it with a fresh one, so
		// quantities that changed during the request become extra entries after RecieveRewards.
		QuantityData lastData = QuantityData.Current();
		adventureMissionEndRequest.Request<AdventureMissionEndRespone>(
			(respone) => {
				if (data.BattleResult == BattleResult.Win) {
					long masterMissionId_ = adventureMissionEndRequest.MasterMissionId;
					long masterMissionId_toDownload = 0;
					// Clearing the last mission of one tier queues the first mission of the next
					// tier for download: Easy1 to Easy2, Easy2 to Normal, Normal to Hard. Other
					// missions queue nothing.
					if (Service<UserChapterService>.Instance.IsLastMissionEasy1 (masterMissionId_)) {
						masterMissionId_toDownload = Service<UserChapterService>.Instance.GetFirstMissionEasy2 ();
					} else if (Service<UserChapterService>.Instance.IsLastMissionEasy2 (masterMissionId_)) {
						masterMissionId_toDownload = Service<UserChapterService>.Instance.GetFirstMissionNormal ();
					} else if (Service<UserChapterService>.Instance.IsLastMissionNormal (masterMissionId_)) {
						masterMissionId_toDownload = Service<UserChapterService>.Instance.GetFirstMissionHard ();
					}
					if (masterMissionId_toDownload > 0) {
						Service<MasterResourceService>.Instance.SetNextDownloadMission (masterMissionId_toDownload);
					}
				}
				QuantityData newData = QuantityData.Current();
				QuantityData deltaData = QuantityData.Compare(lastData, newData);
				respone.RecieveRewards.AddRange(deltaData.ToRewards());
				data.Rewards = respone.RecieveRewards;
				data.Gold = respone.Gold;
				if (respone.newRaid != null) {
					Service<RaidService>.Instance.HasNewRaid(respone.newRaid);
				}
				onComplete();
			}, 
			(e) => {onComplete();});
	}

	public void SaveBattleDungeon (BattleDungeonResultData data, Action onComplete)
	{
		// lastMoney is a separate UserMoney filled from the current values and serves as the
		// "before" side of DeltaMoney in the callback.
		UserMoney lastMoney = new UserMoney();
		lastMoney.ParseDict(Service<UserMoneyService>.Instance.GetUserMoney().GetDict());

		FinishDungeonRequest req = new FinishDungeonRequest {
			dungeonId = data.UserDungeon.MasterId,
			userDungeonId = data.UserDungeon.Id,
			dungeonStageId = data.MasterDungeonStage.Id,
			success = data.BattleResult == BattleResult.Win,
			summonFriendHelper = data.SummonFriendHelper
		};
		QuantityData lastData = QuantityData.Current();
		req.Request<FinishDungeonResponse>(
			(res) => {
				QuantityData newData = QuantityData.Current();
				QuantityData deltaData = QuantityData.Compare(lastData, newData);
				// data.Rewards becomes the response's own list, which then gains the quantity
				// deltas and positive money deltas.
				data.Rewards = res.RecieveRewards;
				data.Exp = data.MasterDungeonStage.Exp;
				data.Rewards.AddRange(deltaData.ToRewards());

				// Only event dungeons carry a total event point, read from the user dungeon.
				if (data.DungeonType == DungeonType.Event) {
					data.TotalEventPoint = data.UserDungeon.EventPoint;
				}

                UserMoney currentMoney = Service<UserMoneyService>.Instance.GetUserMoney();
				Dictionary<CurrencyType, long> dictMoney = DeltaMoney(lastMoney, currentMoney);
				List<RecieveReward> lstMoneyRewards = GetMoneyRewards(dictMoney);
				data.Rewards.AddRange(lstMoneyRewards);

				if (res.newRaid != null) {
					Service<RaidService>.Instance.HasNewRaid(res.newRaid);
				}
				onComplete();
			}, 
			(code) => {onComplete();});
	}

    public void SaveBattleCastleTower (BattleCastleTowerResultData data, Action onComplete)
	{
		UserMoney lastMoney = new UserMoney();
		lastMoney.ParseDict(Service<UserMoneyService>.Instance.GetUserMoney().GetDict());
        FinishTowerRequest req = new FinishTowerRequest{
            userTowerStageId = data.UserTowerStage.Id,
			masterStageId = data.MasterCastleStage.Id,
		};
		QuantityData lastData = QuantityData.Current();
		// The server gets success only for a win; every other result counts as a failure.
		req.success = data.BattleResult == BattleResult.Win;
		req.Request<FinishTowerResponse>(
			(res) => {
				QuantityData newData = QuantityData.Current();
				QuantityData deltaData = QuantityData.Compare(lastData, newData);
                data.Rewards = res.RecieveRewards;
                data.Exp = data.MasterCastleStage.Exp;
				data.Rewards.AddRange(deltaData.ToRewards());

                UserMoney currentMoney = Service<UserMoneyService>.Instance.GetUserMoney();
				Dictionary<CurrencyType, long> dictMoney = DeltaMoney(lastMoney, currentMoney);
				List<RecieveReward> lstMoneyRewards = GetMoneyRewards(dictMoney);
				data.Rewards.AddRange(lstMoneyRewards);

				onComplete();
			}, 
			(code) => {onComplete();});
	}

    public void SaveBattleCastleRush(BattleCastleRushResultData data, Action onComplete, Action returnHome)
    {
		// Castle rush points for the chosen difficulty are sent before the result is submitted,
		// whatever the submit outcome.
		int CR = Service<CastleRushService>.Instance.GetCrPointByJoin(data.CastleRushDifficulty);
		Service<RewardService>.Instance.SendCastleRushPoint(CR, MailSenderType.CastleRushPoint, string.Empty);
        SubmitResultRequest request = new SubmitResultRequest()
        {
            StartTime = data.StartTime,
			Damaged = data.Damage,
			SummonFriendHelper = data.SummonFriendHelper,
			BossLevel = data.BossLevel
        };
        if (Service<TutorialService>.Instance.IsRunningCastleRush())
        {
            // While the castle rush tutorial runs, the request is given a ResponseBuilder through
            // UsingResponse before it is sent.
            request.UsingResponse(new ResponseBuilder());
		}

        request.Request<SubmitResultResponse>(delegate(SubmitResultResponse res) {
            onComplete();
        }, delegate(StatusCode error) {
            // A not-in-guild error sends the player home instead of calling onComplete; every
            // other error completes normally.
            if (error == StatusCode.GUILD_NOT_IN_GUILD)
            {
                returnHome();
            }
            else
            {
                onComplete();
            }
        });
    }

	public void SaveBattleArena (BattleArenaResultData data, Action onComplete)
	{
		// The result string is captured before the nested requests so each callback uses the same
		// value.
		string battleResult = data.BattleResult.ToString();

		ArenaCurrentSessionRequest arenaCurrentSessionReq = new ArenaCurrentSessionRequest ();
		arenaCurrentSessionReq.Request<ArenaCurrentSessionResponse> 
		((ArenaCurrentSessionResponse sessionResponse) => {
			// A zero session id skips the result request and zeroes score, bonus score and bonus
			// honor.
			if (sessionResponse.SessionId != 0) {
				bool isTutorialArena = Service<TutorialService>.Instance.IsRunningTutorial (TutorialDefine.Arena);
				if (!isTutorialArena) {
					ArenaResultRequest arenaResultReq = new ArenaResultRequest ();
					arenaResultReq.ArenaSessionId = sessionResponse.SessionId;
					arenaResultReq.Result = battleResult;
					arenaResultReq.EnemyId = data.PlayerArena2.UserInfo.UserId;
					arenaResultReq.Request<ArenaResultResponse> (
					(ArenaResultResponse arenaResultResp) => {
						// Score is the user's updated arena point total, while the bonuses come
						// from the response's point and honor fields.
						data.Score = arenaResultResp.UserPlayerArena.UserArena.Point; 
						data.BonusScore = arenaResultResp.Point;
						data.BonusHonor = arenaResultResp.Honor;
						ActionUtil.Execute (onComplete);
					},
						(e) => {ActionUtil.Execute (onComplete);}
					);
				} else {
					// During the arena tutorial, no result is sent and fixed values are shown:
					// score 1000 with no bonus.
					data.Score = 1000;
					data.BonusScore = 0;
					data.BonusHonor = 0;
					ActionUtil.Execute (onComplete);
				}
			} else {
				data.Score = 0;
				data.BonusScore = 0;
				data.BonusHonor = 0;
				ActionUtil.Execute (onComplete);
			}
		},
		(error) => {
			ActionUtil.Execute( onComplete);
		});
	}

	public void SaveBattleArenaFriend ()
	{
	}

	public void SaveBattleRaid (BattleRaidResultData data, Action onComplete)
	{
		FinishRaidBattleRequest req = new FinishRaidBattleRequest{
			stageId = data.UserRaidStage.Id,
			damaged = data.Damage
		};

		// onComplete serves directly as the success callback, and failures also run it through
		// ActionUtil.Execute.
		req.Request(onComplete, 
			(code) => {ActionUtil.Execute (onComplete);});
	}

	public void SaveBattleMulti (BattleRealtimeResultData data, Action<BusinessResult> onComplete)
	{
		data.Rewards = new List<RecieveReward>();
		// No server request is made here: rewards start empty, the slot reward point is saved
		// through the realtime service, and result 0 is reported at once.
		Service<UserBattleRealtimeService>.Instance.SaveSlotRewardPoint(data.MasterBattleMultiEvent.Id, data.MasterPlayerMultiSlot.SlotType);
		onComplete (new BusinessResult{result = 0});
	}

	public RarityType GetRarityTypeActual(HeroBase heroBase, RarityType rarity)
	{
		// Returns rarity unchanged when the hero's master has stats for it. Otherwise it scans all
		// stats for the lowest and highest rarity and returns the lowest when rarity is below it,
		// else the highest. For example, with stats for 3, 4 and 5, rarity 2 gives 3 and 6 gives
		// 5; with only 3 and 5, a missing 4 gives 5. HeroStats needs at least one entry.
		MasterHeroStatBase heroStatBase_ = heroBase.Master.HeroStats.FirstOrDefault(x => x.Rarity == rarity);
		if (heroStatBase_ != null) {
			return rarity;
		}

		MasterHeroStatBase heroStatBaseMin = heroBase.Master.HeroStats [0];
		MasterHeroStatBase heroStatBaseMax = heroBase.Master.HeroStats [0];
		for (int i = 1; i < heroBase.Master.HeroStats.Count; i++) {
			MasterHeroStatBase heroStatBase = heroBase.Master.HeroStats [i];
			if (heroStatBase.Rarity < heroStatBaseMin.Rarity) {
				heroStatBaseMin = heroStatBase;
			}
            
			if (heroStatBase.Rarity > heroStatBaseMax.Rarity) {
				heroStatBaseMax = heroStatBase;
			}
		}

		if (rarity < heroStatBaseMin.Rarity) {
			return heroStatBaseMin.Rarity;
		}
        
		return heroStatBaseMax.Rarity;
	}

	public void SaveQuestWhenHeroDeath(BattleType battleType, HeroBase hero, bool isBoss)
	{
		if (battleType == BattleType.BattleCampaign || battleType == BattleType.BattleCastleRush || battleType == BattleType.BattleCastleTower
			|| battleType == BattleType.BattleDungeon || battleType == BattleType.BattleRaid) 
		{
			if (hero is UserHero) {
				return;
			}
		}
	}




	/// <summary>
	/// Only gains are kept; spending or no change adds no entry, so the result has at most four
	/// currencies. For example, gold going from 100 to 250 adds Gold 150, while ruby going from 50
	/// to 40 adds nothing.
	/// </summary>
	Dictionary<CurrencyType, long> DeltaMoney(UserMoney lastMoney, UserMoney currentMoney)
	{
		Dictionary<CurrencyType, long> dictDeltaMoney = new Dictionary<CurrencyType, long> ();
		long deltaGold = currentMoney.Gold - lastMoney.Gold;
		if (deltaGold > 0) {
			dictDeltaMoney.Add (CurrencyType.Gold, deltaGold);
		}
		long deltaRuby = currentMoney.Ruby - lastMoney.Ruby;
		if (deltaRuby > 0) {
			dictDeltaMoney.Add (CurrencyType.Ruby, deltaRuby);
		}
		long deltaTopaz = currentMoney.Topaz - lastMoney.Topaz;
		if (deltaTopaz > 0) {
			dictDeltaMoney.Add (CurrencyType.Topaz, deltaTopaz);
		}
		long deltaHonor = currentMoney.Honor - lastMoney.Honor;
		if (deltaHonor > 0) {
			dictDeltaMoney.Add (CurrencyType.Honor, deltaHonor);
		}
		return dictDeltaMoney;
	}

	/// <summary>
	/// Maps each of the four currencies to the matching reward type; any other key falls to the
	/// default case and is skipped.
	/// </summary>
	List<RecieveReward> GetMoneyRewards(Dictionary<CurrencyType, long> dict)
	{
		List<RecieveReward> lstRewards = new List<RecieveReward> ();
		foreach (KeyValuePair<CurrencyType, long> kvp in dict) {
			RecieveReward rew = null;
			switch (kvp.Key) {
			case CurrencyType.Gold:
				rew = new RecieveReward (RewardType.Gold, kvp.Value);
				break;
			case CurrencyType.Ruby:
				rew = new RecieveReward (RewardType.Ruby, kvp.Value);
				break;
			case CurrencyType.Honor:
				rew = new RecieveReward (RewardType.Honor, kvp.Value);
				break;
			case CurrencyType.Topaz:
				rew = new RecieveReward (RewardType.Topaz, kvp.Value);
				break;
			default:
				break;
			}
			if (rew != null) {
				lstRewards.Add (rew);
			}
		}
		return lstRewards;
	}
}
