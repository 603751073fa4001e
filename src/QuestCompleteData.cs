/// <summary>
/// Pairs a parent quest id with a quest item id; the parameterless constructor leaves both 0.
/// </summary>
public class QuestCompleteData
{
    public long QuestParentId;

    public long QuestItemId;

    public QuestCompleteData()
    {
    
    }

    public QuestCompleteData(long questParentId, long questItemId)
    {
        this.QuestParentId = questParentId;
        this.QuestItemId = questItemId;
    }
}
