/*
 * Runs a castle rush battle from its BattleCastleRushInputData and reports a damage total and a
 * boss level when it ends. InitBattle resets both, BossLevelUp commands raise the level, and each
 * hit on a hero outside team 1 adds to the total. SaveData then drops the resumable battle, fills
 * a BattleCastleRushResultData and, unless the battle is fast, saves it through BattleService
 * before FinishBattleCommand is executed.
 */
using System;
using System.Linq;

/// <summary>
/// Castle rush battle against the stage's boss waves: the damage dealt to the enemy side adds up,
/// and a boss level-up raises the level saved with the result.
/// </summary>
public class BattleCastleRushViewModel : BattleCastleRushViewModelBase
{
    /// <summary>
    /// Reads and writes the base BattleInputData; the getter's cast throws when that data is of
    /// another input type.
    /// </summary>
    public BattleCastleRushInputData BattleCastleRushInputData
    {
        get { return (BattleCastleRushInputData)this.BattleInputData; }
        set { this.BattleInputData = value; }
    }

    /// <summary>
    /// Starts at 1 in InitBattle; each BossLevelUp adds its argument, so a level-up of 2 from level
    /// 1 gives 3.
    /// </summary>
    public int BossLevel { get; set; }

    public override void InitBattle()
    {
        base.InitBattle();
        TotalDamage = 0;
        BossLevel = 1;
    }

    public override void BossLevelUp(BossLevelUpCommand command)
    {
        base.BossLevelUp(command);
        BossLevel += command.Argument;
    }

    public override void ActionTakeDamagedForHero(HeroBattleViewModel hero, int damage, int currentHp)
    {
        base.ActionTakeDamagedForHero(hero, damage, currentHp);
        // Only heroes not on team 1, the enemy side, add to the total.
        if (!hero.IsTeam1)
        {
            TotalDamage += damage;
            // Overkill does not count: 300 damage leaving -100 HP counts as 200.
            if (currentHp < 0)
            {
                TotalDamage += currentHp;
            }
        }
    }

    protected override void SaveData()
    {
        // The result is being saved, so the battle is no longer kept for resuming and cannot be
        // resumed.
        BattleManager.Instance.RemoveCurrentBattle();
        CanResume = false;

        battleResultData = new BattleCastleRushResultData();
        var result = (BattleCastleRushResultData)battleResultData;
        result.BattleInputData = BattleCastleRushInputData;
        result.Leader = LeaderOfTeam1;
        result.LeaderHelper = BattleCastleRushInputData.LeaderHelper;
        result.Battle = this;
        result.BattleType = BattleType;
        result.Time = CurrentTime;
        result.StartTime = BattleCastleRushInputData.StartBattleTime;
        result.BattleResult = ConvertFromBattleStateToBattleResult(BattleState);
        // Any state other than BattleIsWin gets the lose view.
        result.ViewName = BattleState == BattleState.BattleIsWin ? "BattleCastleRushWinView" : "BattleCastleRushLoseView";
        result.Damage = TotalDamage;
        result.SummonFriendHelper = result.LeaderHelper != null;
        result.CastleRushDifficulty = BattleCastleRushInputData.CastleRushDifficulty;
        result.BossLevel = BossLevel;

        // A fast battle finishes at once without saving; otherwise FinishBattleCommand runs in the
        // save's completion callback, and BackToMainScene is passed as the other callback.
        if (!IsFastBattle)
        {
            // Records how far the save got, before the call and once it completes.
            TestStuckBattle = "save battle castle rush";
            Service<BattleService>.Instance.SaveBattleCastleRush(result,
                () =>
                {
                    TestStuckBattle = "save battle castle rush done";
                    Execute(new FinishBattleCommand());
                },
                BackToMainScene);
        }
        else
        {
            Execute(new FinishBattleCommand());
        }
    }

    public override void LoadBGMusic()
    {
        var backgroundMusicCode = BattleCastleRushInputData.MasterRushStage.BackgroundMusic;
        // A music id already set is kept; otherwise the stage's music is used when positive, else
        // the NormalBattle music from the settings.
        if (BackgroundMusicId == 0)
            BackgroundMusicId = backgroundMusicCode > 0 ? backgroundMusicCode : Service<MasterSettingService>.Instance.GetMusicByType("NormalBattle");
    }

    public override bool IsShowHPOfEnemy()
    {
        return false;
    }

    protected override void LoadInputData()
    {
        // The power values below are read back through the base BattleInputData, which this setter
        // has just set.
        BattleCastleRushInputData = (BattleCastleRushInputData)BattleManager.Instance.BattleInputData;
        SummonLeader = BattleCastleRushInputData.LeaderSummonFriend;
        LeaderHelper = BattleCastleRushInputData.LeaderHelper;
        PowerTeam1 = BattleInputData.PowerTeam1;
        PowerTeam2Atk = BattleInputData.PowerTeam2Atk;
        PowerTeam2Hp = BattleInputData.PowerTeam2Hp;
        PowerTeam2Spd = BattleInputData.PowerTeam2Spd;
        PowerTeam2Def = BattleInputData.PowerTeam2Def;
    }

    protected override void AddBackgroundData()
    {
        var stage = BattleCastleRushInputData.MasterRushStage;
        BackgroundEnvironmentId = stage.Environment;
        BackgroundAssetBundles.AddRange(stage.ListBackground);
        GroundAssetBundles.AddRange(stage.ListGround);
        FrontgroundAssetBundles.AddRange(stage.ListFrontground);
        MidgroundAssetBundles.AddRange(stage.ListMidground);
    }

    protected override System.Collections.Generic.List<long> GetWavesId()
    {
        // The stage's wave ids, copied into a new list.
        return BattleCastleRushInputData.MasterRushStage.Waves.ToList();
    }

    protected override void CreateTotalAlly()
    {
        // Only team 1 is built here, from the chosen deck and the user's info.
        CreateWaveForTeam1(BattleCastleRushInputData.UserDeck, Service<UserInfoService>.Instance.UserInfo);
    }
}
