/// <summary>
/// A quest entry with a name, icon id, description, reward, condition id and parent quest id. Clone
/// sets exactly these seven values, plus Id, on a new instance. Reward is assigned as is rather
/// than cloned.
/// </summary>
public class MasterQuestItem : MasterModel
{

    public string Name { get; set; }
    #region Image + Icon
    public long IconId { get; set; }
    #endregion
    public string Description { get; set; }

    public MasterReward Reward { get; set; }
    public long Condition { get; set; }
    public long QuestParentId { get; set; }


    /// <summary>
    /// Clone a questItem from the current questItem
    /// </summary>
    /// <returns>Item clones</returns>
    public MasterQuestItem Clone()
    {
        return new MasterQuestItem
        {
            Id = Id,
            Name = Name,
            IconId = IconId,
            Description = Description,
            Reward = Reward,
            Condition = Condition,
            QuestParentId = QuestParentId
        };
    }
}
