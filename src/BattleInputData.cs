using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.common;
using com.lanbeto.aya2.flatbuffers.multi;
using UnityEngine;

/// <summary>
/// Input shared by every battle mode. Each mode subclass adds its own stage, deck or opponent data.
/// </summary>
public class BattleInputData : BaseModel
{
    //battle power
    public float PowerTeam1 = 100f;
    /// <summary>
    /// Power values default to 100. Team 1 has one overall value, while team 2 has one per stat.
    /// </summary>
    public float PowerTeam2Atk = 100f;
    public float PowerTeam2Hp = 100f;
    public float PowerTeam2Spd = 100f;
    public float PowerTeam2Def = 100f;

    #region data from previous scene

    public LeaderHelper LeaderHelper { get; set; }

    public UserHero LeaderSummonFriend { get; set; }

    /// <summary>
    /// Read alongside the subclass type, since each mode subclass carries different data.
    /// </summary>
    public BattleType BattleType { get; set; }

    /// <summary>
    /// Serve for replay and battle test. False - Team2 is player, true - Team1 is player
    /// </summary>
    public bool IsPriorityTeam { get; set; }

    public string Title { get; set; }

    /// <summary>
    /// Serve for Mission and Dungeon, to improve quick battle without unity animation
    /// </summary>
    public bool IsFastBattle { get; set; }

    /// <summary>
    /// Dataset for battle
    /// </summary>
    public int Seed { get; set; }

    /// <summary>
    /// Not initialized here, so it stays null until the caller sets it.
    /// </summary>
    public List<Operation> Operations { get; set; }

    /// <summary>
    /// What is the time of battle
    /// </summary>
    public int Tick { get; set; }

    /// <summary>
    /// Check xem là đây có phải là lúc reconnect không
    /// </summary>
    public bool IsReconnect { get; set; }

    /// <summary>
    /// Check xem request lúc load battle xong. Dành cho battle realtime
    /// </summary>
    public bool IsRequestedWhenLoadBattleDone { get; set; }

    #endregion data from previous scene
}
/// <summary>
/// Dành riêng cho mission
/// </summary>
public class BattleCampaignInputData : BattleInputData
{
    /// <summary>
    /// Mission and chapter come back in BattleCampaignResultData.
    /// </summary>
    public MasterMission MasterMission { get; set; }

    public MasterChapter MasterChapter { get; set; }

    public DifficultyType DifficultyType { get; set; }

    /// <summary>
    /// Kept so the result can be compared with the star count from before this battle.
    /// </summary>
    public int PreviousStar { get; set; }

    public UserDeck UserDeck { get; set; }
}

//Battle cho dungeon
public class BattleDungeonInputData : BattleInputData
{
    public MasterDungeonStage MasterDungeonStage { get; set; }

    public UserDungeon UserDungeon { get; set; }

    public DungeonSchedule DungeonSchedule { get; set; }

    public DifficultyType DifficultyType { get; set; }

    public UserDeck UserDeck { get; set; }

    public bool IsX2 { get; set; }
}

//Battle cho castle tower
public class BattleCastleTowerInputData : BattleInputData
{
    public UserTowerStage UserTowerStage { get; set; }

    public MasterCastleStage MasterCastleStage { get; set; }

    public UserDeck UserDeck { get; set; }
}

//Battle cho castle rush
public class BattleCastleRushInputData : BattleInputData
{
    public MasterRushStage MasterRushStage { get; set; }

    public UserDeck UserDeck { get; set; }

    public long StartBattleTime { get; set; }

    public long EndBattleTime { get; set; }

    public CastleRushMemberRankInfo CastleRushMemberRankInfo { get; set; }

    public CastleRushDifficulty CastleRushDifficulty { get; set; }
}

//Battle cho arena
public class BattleArenaInputData : BattleInputData
{
    /// <summary>
    /// Both arena sides are carried here. The friend arena input reuses all of this and adds
    /// nothing.
    /// </summary>
    public UserPlayerArena PlayerArena1 { get; set; }

    public UserPlayerArena PlayerArena2 { get; set; }

    public EnemyPVP EnemyPvp { get; set; }

    public UserHero LeaderTeam { get; set; }

    public UserHero LeaderEnemy { get; set; }

    public UserDeck UserDeck { get; set; }
}

//Battle cho arena friend
public class BattleArenaFriendInputData : BattleArenaInputData
{
}

//Battle cho raid
public class BattleRaidInputData : BattleInputData
{
    public RaidStage UserRaidStage { get; set; }

    public UserDeck UserDeck { get; set; }
}

//Battle cho multi
public class BattleMultiInputData : BattleInputData
{
    public MasterBattleMultiEvent MasterBattleMultiEvent { get; set; }

    public MasterBattleRealtimeMode MasterBattleRealtimeMode { get; set; }

    public long RoomId { get; set; }

    public BattleInfoRecv BattleInfoRecv { get; set; }

    public RoomUpdateRecv RoomUpdateRecv { get; set; }

    /// <summary>
    /// Players is not initialized here, unlike the lists inside PlayerRealtimeBattle.
    /// </summary>
    public List<PlayerRealtimeBattle> Players { get; set; }
}

#region test balance & battle replay & review trial hero

public class BattleReviewInputData : BattleInputData
{
    /// <summary>
    /// HeroesReview is not initialized and stays null until set.
    /// </summary>
    public List<HeroBase> HeroesReview { get; set; }

    public PreviousSceneForReviewWhenGoBattle PreviousScene { get; set; }
}

//Battle cho tesst balance
public class BattleTestBalanceInputDate : BattleInputData
{
    /// <summary>
    /// Carries its own team 1 and combat rates, matching BattleDetailBase fields, though AtkDefault
    /// there is named AttackDefault.
    /// </summary>
    public List<HeroBase> HeroesTeam1 { get; set; }

    public FormationType FormationTypeTeam1 { get; set; }

    public int AtkDefault { get; set; }

    public int DefDefault { get; set; }

    public int SkillRate { get; set; }

    public int CounterRate { get; set; }

    public int SpeedAttackRate { get; set; }
}

public class BattleTest20HeroesInputData : BattleTestBalanceInputDate
{
    /// <summary>
    /// Adds the second team for the twenty-hero test, with its own formation.
    /// </summary>
    public List<HeroBase> HeroesTeam2 { get; set; }

    public FormationType FormationTypeTeam2 { get; set; }
}

public class BattleTestMissionBalanceInputData : BattleTestBalanceInputDate
{
    /// <summary>
    /// Waves is a list of longs, like BattleDetailMision.Waves.
    /// </summary>
    public List<long> Waves { get; set; }
}

//Battle cho replay
public class BattleReplayInputData : BattleInputData
{
    public UserBattleReplay UserBattleReplay { get; set; }
}

#endregion test balance & battle replay & review trial hero

#region tutorial data

//Battle cho tutorial

public class BattleTutorialInputData : BattleInputData
{
    public MasterTutorialStage MasterTutorialStage { get; set; }

    public bool isFirstStage { get; set; }

    public UserFormation UserFormation { get; set; }
}

#endregion tutorial data
