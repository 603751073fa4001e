/*
 * Quest condition held as one flat, mutable record: a ConditionType plus one field per kind of
 * detail (collect, play, gacha, strengthen, clear, kill, summon, rankup, dungeon, mode, star,
 * battle), with numeric requirements and a list of mission ids. Nothing in the class validates
 * which fields go together.
 */
using System.Collections.Generic;

public class QuestCondition : BaseModel
{
    public QuestConditionType ConditionType { get; set; }

    public QuestConditionTypeCollectObject ConditionTypeCollectObject { get; set; }

    public QuestConditionTypeCollectRarity ConditionTypeCollectRarity { get; set; }

    public int CollectUnitNumber { get; set; }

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

    /// <summary>
    /// Has no initializer, so it stays null until assigned.
    /// </summary>
    public List<long> MissionId { get; set; }

    public int RequireNumberSuccess { get; set; }
}
