/*
 * Runs a campaign mission battle on top of the shared battle base. LoadInputData pulls the
 * campaign input from BattleManager, and the background, wave, music, camera and ally overrides
 * then read from it. Each conversation check takes the current enemy wave's master id and the
 * mission id, and asks ConversationManager about one story type, passing the callback on. SaveData
 * packs the outcome into a campaign result, then either saves it through BattleService before
 * running FinishBattleCommand or runs that command at once.
 */
using System;
using System.Linq;

public class BattleCampaignViewModel : BattleCampaignViewModelBase
{
	/// <summary>
	/// Typed view of the base's BattleInputData; the getter is a direct cast, so it throws if the
	/// stored input is not campaign input.
	/// </summary>
	public BattleCampaignInputData BattleCampaignInputData
	{
		get
		{
			return (BattleCampaignInputData)BattleInputData;
		}
		set
		{
			BattleInputData = value;
		}
	}

    /// <summary>
    /// The current wave must be a WaveBattleEnemy or the cast throws; this is the only check that
    /// passes true as the last argument to OnCheckWave.
    /// </summary>
    public override bool HasShowConversationOpening(Action callback)
    {
        var waveInfo = (WaveBattleEnemy)WavesTeam2[CurrentWave];
        var waveId = waveInfo.MasterWave.Id;
        var missionId = BattleCampaignInputData.MasterMission.Id;
        return Singleton<ConversationManager>.Instance.OnCheckWave(missionId, waveId, StoryInWaveType.Opening, callback, true);
    }

    /// <summary>
    /// Same wave and mission lookup as the opening check, for Start; the checks differ only in
    /// story type and this final flag.
    /// </summary>
    public override bool HasShowConversationStart(Action callback)
    {
        var waveInfo = (WaveBattleEnemy)WavesTeam2[CurrentWave];
        var waveId = waveInfo.MasterWave.Id;
        var missionId = BattleCampaignInputData.MasterMission.Id; ;

        return Singleton<ConversationManager>.Instance.OnCheckWave(missionId, waveId, StoryInWaveType.Start, callback, false);
    }

    public override bool HasShowConversationAppear(Action callback)
    {
        var waveInfo = (WaveBattleEnemy)WavesTeam2[CurrentWave];
        var waveId = waveInfo.MasterWave.Id;
        var missionId = BattleCampaignInputData.MasterMission.Id; ;

        return Singleton<ConversationManager>.Instance.OnCheckWave(missionId, waveId, StoryInWaveType.Appeared, callback, false);
    }

    public override bool HasShowConversationEnemyAppear(Action callback)
    {
        var waveInfo = (WaveBattleEnemy)WavesTeam2[CurrentWave];
        var waveId = waveInfo.MasterWave.Id;
        var missionId = BattleCampaignInputData.MasterMission.Id; ;

        return Singleton<ConversationManager>.Instance.OnCheckWave(missionId, waveId, StoryInWaveType.EnemyAppeared, callback, false);
    }

    public override bool HasShowConversationClear(Action callback)
    {
        var waveInfo = (WaveBattleEnemy)WavesTeam2[CurrentWave];
        var waveId = waveInfo.MasterWave.Id;
        var missionId = BattleCampaignInputData.MasterMission.Id; ;

        return Singleton<ConversationManager>.Instance.OnCheckWave(missionId, waveId, StoryInWaveType.Cleared, callback, false);
    }


    public override bool HasShowConversationAfterClear(Action callback)
    {
        var waveInfo = (WaveBattleEnemy)WavesTeam2[CurrentWave];
        var waveId = waveInfo.MasterWave.Id;
        var missionId = BattleCampaignInputData.MasterMission.Id; ;

        return Singleton<ConversationManager>.Instance.OnCheckWave(missionId, waveId, StoryInWaveType.AfterCleared, callback, false);
    }
    
    public override bool HasShowConversationCheer(Action callback)
    {
        var waveInfo = (WaveBattleEnemy)WavesTeam2[CurrentWave];
		var waveId = waveInfo.MasterWave.Id;
		var missionId = BattleCampaignInputData.MasterMission.Id;
        
        return Singleton<ConversationManager>.Instance.OnCheckWave(missionId, waveId, StoryInWaveType.Cheer, callback, false);
    }


    public override bool HasShowConversationEnding(Action callback)
    {
        var waveInfo = (WaveBattleEnemy)WavesTeam2[CurrentWave];
		var waveId = waveInfo.MasterWave.Id;
		var missionId = BattleCampaignInputData.MasterMission.Id;

        return Singleton<ConversationManager>.Instance.OnCheckWave(missionId, waveId, StoryInWaveType.Ending, callback, false);
    }


    /// <summary>
    /// Builds the campaign result from this battle and its input, then ends in one of three ways:
    /// it finishes at once for a fast battle or a reconnect at the tick limit, finishes after the
    /// tutorial and the save, or finishes after the save alone.
    /// </summary>
    protected override void SaveData()
    {
        battleResultData = new BattleCampaignResultData();
        var battleResult = (BattleCampaignResultData)battleResultData;
        battleResult.BattleInputData = BattleCampaignInputData;
        battleResult.Leader = LeaderOfTeam1;
		battleResult.LeaderHelper = BattleCampaignInputData.LeaderHelper;
        battleResult.Battle = this;
        battleResult.BattleType = BattleType;
        battleResult.Time = CurrentTime;
        battleResult.BattleResult = ConvertFromBattleStateToBattleResult(BattleState);
		battleResult.DifficultyType = BattleCampaignInputData.DifficultyType;

        // Only BattleIsWin gets the win view; every other state falls to the lose view, the
        // opposite default to the arena battle's check.
        battleResult.ViewName = BattleState == BattleState.BattleIsWin ? "BattleCampaignWinView" : "BattleCampaignLoseView";
        battleResult.MasterMission = BattleCampaignInputData.MasterMission;
        battleResult.MasterChapter = BattleCampaignInputData.MasterChapter;
        battleResult.Star = BattleCampaignInputData.PreviousStar;
        battleResult.NumMonsterDeath = ListMosterDeath.Count;
        battleResult.NumBossDeath = ListBossDeath.Count;

        if(battleResult.LeaderHelper != null)
            battleResult.SummonFriendHelper = true;
        else
            battleResult.SummonFriendHelper = false;
        
        
        // A fast battle skips the removal, the dead-hero count and the save, so its result is
        // never sent to BattleService here.
        if (!IsFastBattle)
        {
            // Only a win removes the current battle and blocks resuming; after a loss both stay as
            // they were.
            if (BattleState == BattleState.BattleIsWin)
            {
                BattleManager.Instance.RemoveCurrentBattle();
                CanResume = false;
            }
            battleResult.CountHeroDead = CountHeroDead();

            // During a tutorial the save waits until SetFinish for the Adventure tutorial invokes
            // its callback.
            if (Service<TutorialService>.Instance.IsRunningTutorial())
            {
                Service<TutorialService>.Instance.SetFinish(TutorialDefine.Adventure, () => {
                    SaveBattleCampaign(battleResult);
                });
            }
            else if (Tick == LimitTickWhenReconnect) // reconnect sẽ mất toàn bộ lịch sử trong này nên lấy tick cuối cùng của record Battle cái lúc disconnect 
            {
                // At the reconnect tick limit the result is not saved, and the battle finishes
                // directly.
                Execute(new FinishBattleCommand());
            }
            else
            {
                SaveBattleCampaign(battleResult);
            }
        }
        else
        {
            Execute(new FinishBattleCommand());
        }
    }
    /// <summary>
    /// TestStuckBattle is left at the first string until the save callback runs, and
    /// FinishBattleCommand runs only inside that callback.
    /// </summary>
    private void SaveBattleCampaign(BattleCampaignResultData result)
    {
        TestStuckBattle = "save battle campaign";
        Service<BattleService>.Instance.SaveBattleCampaign(result, ()=> {
            TestStuckBattle = "save battle campaign done";
            Execute(new FinishBattleCommand());
        });
    }

    /// <summary>
    /// Counts heroes whose IsDead is set; an empty Heroes list gives 0.
    /// </summary>
    private int CountHeroDead()
    {
        var count = 0;
        foreach (var hero in Heroes)
        {
            if (hero.IsDead) count++;
        }
        return count;
    }

    /// <summary>
    /// Uses the mission's music code, or the chapter's when the mission's is 0, and keeps any
    /// BackgroundMusicId already set. With mission 0, chapter 5 and id 0 the result is 5; with both
    /// codes at 0 it takes the NormalBattle music from master settings.
    /// </summary>
    public override void LoadBGMusic()
    {
        var backgroundMusicCode = BattleCampaignInputData.MasterMission.BackgroundMusic;
        if (backgroundMusicCode == 0)
        {
            backgroundMusicCode = BattleCampaignInputData.MasterChapter.BackgroundMusic;
        }
        if (BackgroundMusicId == 0)
		    BackgroundMusicId = backgroundMusicCode > 0 ? backgroundMusicCode : Service<MasterSettingService>.Instance.GetMusicByType("NormalBattle");
    }

    #region Override

    /// <summary>
    /// Must run before the overrides that read BattleCampaignInputData; the power values come
    /// through the base BattleInputData, which is the same object just stored.
    /// </summary>
    protected override void LoadInputData()
    {
        BattleCampaignInputData = (BattleCampaignInputData)BattleManager.Instance.BattleInputData;
        SummonLeader = BattleCampaignInputData.LeaderSummonFriend;
        LeaderHelper = BattleCampaignInputData.LeaderHelper;
        PowerTeam1 = BattleInputData.PowerTeam1;
        PowerTeam2Atk = BattleInputData.PowerTeam2Atk;
        PowerTeam2Hp = BattleInputData.PowerTeam2Hp;
        PowerTeam2Spd = BattleInputData.PowerTeam2Spd;
        PowerTeam2Def = BattleInputData.PowerTeam2Def;
    }

    /// <summary>
    /// AddRange appends, so a second call repeats every asset bundle entry in these lists.
    /// </summary>
    protected override void AddBackgroundData()
    {
        BackgroundEnvironmentId = BattleCampaignInputData.MasterMission.Environment;
        BackgroundAssetBundles.AddRange(BattleCampaignInputData.MasterMission.ListBackground);
        GroundAssetBundles.AddRange(BattleCampaignInputData.MasterMission.ListGround);
        FrontgroundAssetBundles.AddRange(BattleCampaignInputData.MasterMission.ListFrontground);
        MidgroundAssetBundles.AddRange(BattleCampaignInputData.MasterMission.ListMidground);
    }

    protected override System.Collections.Generic.List<long> GetWavesId()
    {
        return BattleCampaignInputData.MasterMission.Waves.Select(x => x.WaveId).ToList();
    }

    protected override void PrepareCamera()
    {
        var averagePosition = UnityEngine.Vector2.zero;
        foreach (var hero in Heroes)
        {
			var position = new UnityEngine.Vector2((hero.PositionModel).x, (hero.PositionModel).y);
            averagePosition += position;
        }
        averagePosition = averagePosition / Heroes.Count;
        // The fade lasts as long as moving 6 units at the prepare speed: with MOVE_SPEED 2 and a
        // rate of 1.5, the speed is 3 and the time is 2.
        var speed = GameDefine.MOVE_SPEED * BattleConfigData.AlliesPrepareSpeedRate;
        var distance = 6f;
        var time = distance / speed;
        Execute(new FadeInCameraBattleCommand() { Argument = time });
    }

    /// <summary>
    /// Team 1 is built from the input's user deck and the current user info.
    /// </summary>
    protected override void CreateTotalAlly()
    {
        CreateWaveForTeam1(BattleCampaignInputData.UserDeck, Service<UserInfoService>.Instance.UserInfo);
    }
    #endregion
}
