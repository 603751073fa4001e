using System.Collections.Generic;

public class MasterQuest : MasterModel
{
    public QuestType Type { get; set; }

    /// <summary>
    /// Ids of MasterQuestItem records that belong to this quest.
    /// </summary>
    public List<long> QuestItems { get; set; }

    /// <summary>
    /// Reward for Clear all quest
    /// </summary>
    public MasterReward RewardClearAll { get; set; }
    /// <summary>
    /// Reward package for Clear all quest( single, multi or many)
    /// </summary>
    public long RewardClearAllPackage { get; set; }
    /// <summary>
    /// Image for Reward in Clear all quest (Only for New walker)
    /// </summary>
    public long RewardAllNewbieImage { get; set; }

    /// <summary>
    /// Image for Reward . If Not  null / empty => get image instead of RewardAllNewbieImage
    /// </summary>
    public long ThumbnailImage { get; set; }
    public QuestMode QuestMode { get; set; }
    public QuestSPMissionType SpMissionType { get; set; }
    public long StartDate { get; set; }
    public long EndDate { get; set; }
    //Day to refresh (using for daily quest)
    public QuestDay Day { get; set; }

    public QuestAchievementCategory AchievementCategory { get; set; }
    public bool IsRepeat { get; set; }
    public int Priority { get; set; }
}
