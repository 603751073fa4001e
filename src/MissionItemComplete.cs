/// <summary>
/// Completed mission record: difficulty, mission id and star count.
/// </summary>
[FirstLetterLowercaseAttribute]
public class MissionItemComplete : BaseModel
{
    public DifficultyType Difficulty { get; set; }

    public long MissionId { get; set; }

    public int Star { get; set; }
}
