/*
 * Describes what a quest requires: a condition type, then sub-type fields for collecting, playing
 * missions, gacha, strengthening, clearing, killing, summoning, rank-up, dungeons and battles. It
 * also holds level, completion time, star and mode requirements. Three id lists name adventure
 * missions, dungeon stages and castle tower stages, alongside a required success count. Every
 * property is publicly settable, and none is computed here.
 */
using System.Collections.Generic;

public class MasterQuestCondition : MasterModel
{
    public QuestConditionType ConditionType { get; set; }

    #region CollectXXX
    //CollectUnit
    public QuestConditionTypeCollectObject ConditionTypeCollectObject { get; set; }

    public QuestConditionTypeCollectRarity ConditionTypeCollectRarity { get; set; }

    //CollectUnit
    public int CollectUnitNumber { get; set; }

    //End CollectUnit
    #endregion

    //Quest detail

    public QuestDoSomethingType DoSomethingType { get; set; }
    public QuestPlayMissionType PlayMissionType { get; set; }
    public QuestGachaType GachaType { get; set; }
    public QuestStrengthenType StrengthenType { get; set; }
    public QuestClearType ClearType { get; set; }
    public QuestKillType KillType { get; set; }
    public QuestSummonAt SummonAt { get; set; }
    public QuestRankup Rankup { get; set; }
    public DungeonType DungeonType { get; set; }
    public int RequireLevel { get; set; }
    public int CompleteTime { get; set; }
    public QuestOtherType OtherType { get; set; }
    public QuestRequireMode RequireMode { get; set; }
    public QuestRequireStar RequireStar { get; set; }
    public QuestBattleType BattleType { get; set; }

    public List<long> MissionAdventureId { get; set; }
    public List<long> DungeonStageId { get; set; }
    public List<long> CastleTowerStageId { get; set; }
    public int RequireNumberSuccess { get; set; }

    //End Quest detail
}
