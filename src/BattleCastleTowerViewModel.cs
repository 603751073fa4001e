/*
 * Runs a castle tower battle: it takes its input from the battle manager, builds stat defaults,
 * backgrounds, waves, allies and music from the stage data, and at the end fills a result record
 * and finishes the battle. LoadInputData has to run before the other loaders, because they all
 * read the typed input property, which casts the shared BattleInputData. SaveData either finishes
 * at once or first saves through the battle service and finishes in that call's callback.
 */
using System;
using System.Collections.Generic;

public class BattleCastleTowerViewModel : BattleCastleTowerViewModelBase
{
    public BattleCastleTowerViewModel()
    {
    }

    public BattleCastleTowerInputData BattleCastleTowerInputData
    {
        // The cast throws if BattleInputData holds another input type. The setter writes the
        // shared base field, so base code sees the same object.
        get { return (BattleCastleTowerInputData) BattleInputData; }
        set { BattleInputData = value; }
    }

    public override void InitBattle()
    {
        base.InitBattle();
        IsHeroDefaultStandAtAnchorPoint = true;
    }

    protected override void SaveData()
    {
        // Each call replaces any earlier result object, and the typed local is used to set the
        // castle-specific fields.
        battleResultData = new BattleCastleTowerResultData();
        BattleCastleTowerResultData battleCastleTowerResultData = (BattleCastleTowerResultData)battleResultData;
        battleCastleTowerResultData.BattleInputData = BattleCastleTowerInputData;
        battleCastleTowerResultData.Leader = LeaderOfTeam1;
        battleCastleTowerResultData.LeaderHelper = BattleCastleTowerInputData.LeaderHelper;
        battleCastleTowerResultData.Battle = this;
        battleCastleTowerResultData.BattleType = BattleType;
        battleCastleTowerResultData.Time = CurrentTime;
        battleCastleTowerResultData.BattleResult = ConvertFromBattleStateToBattleResult(BattleState);
        // Only BattleIsWin picks the win view; every other state, including ones that are not
        // final, picks the lose view.
        battleCastleTowerResultData.ViewName = BattleState == global::BattleState.BattleIsWin
            ? "BattleCastleTowerWinView"
            : "BattleCastleTowerLoseView";
        battleCastleTowerResultData.MasterCastleStage = BattleCastleTowerInputData.MasterCastleStage;
        battleCastleTowerResultData.UserTowerStage = BattleCastleTowerInputData.UserTowerStage;
        if (SummonLeaderState == BattleViewModel.SummonLeaderType.Used)
        {
            battleCastleTowerResultData.SummonFriendHelper = true;
        }
        else
        {
            battleCastleTowerResultData.SummonFriendHelper = false;
        }

        // Fast battles skip removing the current battle and the server save, and finish straight
        // away.
        if (!IsFastBattle)
        {
            // A win removes the stored battle and turns off resuming; a loss leaves both as they
            // were.
            if (BattleState == global::BattleState.BattleIsWin)
            {
                BattleManager.Instance.RemoveCurrentBattle();
                CanResume = false;
            }

            // Once the tick equals the reconnect limit, the save call is skipped and the battle
            // finishes directly.
            if (Tick == LimitTickWhenReconnect)
            {
                Execute(new FinishBattleCommand());
            }
            else
            {
                // TestStuckBattle marks progress: if the callback never runs, it keeps the save
                // marker rather than the done marker.
                TestStuckBattle = "save battle castle tower";
                Service<BattleService>.Instance.SaveBattleCastleTower(battleCastleTowerResultData, () =>
                {
                    TestStuckBattle = "save battle castle tower done";
                    Execute(new FinishBattleCommand());
                });
            }
        }
        else
        {
            Execute(new FinishBattleCommand());
        }
    }

    /// <summary>
    /// Left empty, so no start-fight check runs on tick updates for this battle type.
    /// </summary>
    protected override void CheckStartFightWhenUpdateTick()
    {
    }

    public override void EndBattle()
    {
        base.EndBattle();
    }

    public override void LoadBGMusic()
    {
        long masterBGMusic = BattleCastleTowerInputData.UserTowerStage.Master.BackgroundMusic;
        // A nonzero id set earlier is kept. Otherwise a positive stage value is used, and a value
        // of zero or below falls back to the setting for "CastleTowerBattle".
        if (BackgroundMusicId == 0)
        {
            BackgroundMusicId = masterBGMusic > 0
                ? masterBGMusic
                : Service<MasterSettingService>.Instance.GetMusicByType("CastleTowerBattle");
        }
    }

    protected override void LoadInputData()
    {
        BattleCastleTowerInputData = (BattleCastleTowerInputData) BattleManager.Instance.BattleInputData;
        SummonLeader = BattleCastleTowerInputData.LeaderSummonFriend;
        LeaderHelper = BattleCastleTowerInputData.LeaderHelper;
    }

    protected override void LoadOtherData()
    {
        // The weaker values are subtracted from 100, so an Atk of 20 gives an AtkDefault of 80.
        AtkDefault = 100 - BattleCastleTowerInputData.UserTowerStage.WeakerInfo.Atk;
        DefDefault = 100 - BattleCastleTowerInputData.UserTowerStage.WeakerInfo.Def;
        PowerTeam1 = BattleInputData.PowerTeam1;
        PowerTeam2Atk = BattleInputData.PowerTeam2Atk;
        PowerTeam2Hp = BattleInputData.PowerTeam2Hp;
        PowerTeam2Spd = BattleInputData.PowerTeam2Spd;
        PowerTeam2Def = BattleInputData.PowerTeam2Def;
    }

    protected override void AddBackgroundData()
    {
        // AddRange appends to these lists, so any entries already in them stay.
        BackgroundAssetBundles.AddRange(BattleCastleTowerInputData.MasterCastleStage.ListBackground);
        GroundAssetBundles.AddRange(BattleCastleTowerInputData.MasterCastleStage.ListGround);
        FrontgroundAssetBundles.AddRange(BattleCastleTowerInputData.MasterCastleStage.ListFrontground);
        MidgroundAssetBundles.AddRange(BattleCastleTowerInputData.MasterCastleStage.ListMidground);
        BackgroundEnvironmentId = BattleCastleTowerInputData.MasterCastleStage.Environment;
    }

    protected override List<long> GetWavesId()
    {
        return BattleCastleTowerInputData.MasterCastleStage.Waves;
    }

    protected override void CreateTotalAlly()
    {
        // Allies come from the user's deck, built with the current user info.
        CreateWaveForTeam1(BattleCastleTowerInputData.UserDeck, Service<UserInfoService>.Instance.UserInfo);
    }
}
