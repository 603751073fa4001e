/// <summary>
/// A story embedded under a condition and mission, with a Ruby amount.
/// </summary>
public class StoryEmbedded : BaseModel
{
    public StoryEmbedded() { }

    /// <summary>
    /// Story id need to embedded
    /// </summary>
    public long StoryId { get; set; }

    /// <summary>
    /// Embedded condition use
    /// </summary>
    public long ConditionId { get; set; }

    /// <summary>
    /// Mission id
    /// </summary>
    public long MissionId { get; set; }

    /// <summary>
    /// Ruby
    /// </summary>
    public int Ruby { get; set; }

    /// <summary>
    /// Joins the three ids with "_" (for example 12_3_45), so two rows with the same ids share one
    /// key.
    /// </summary>
    public string PrimaryKey
    {
        get
        {
            return
                StoryId + "_" +
                ConditionId + "_" +
                MissionId;
        }
    }
}
