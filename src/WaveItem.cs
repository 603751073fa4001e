/// <summary>
/// Wave id with the same eight story moment ids that StoryInWave holds.
/// </summary>
public class WaveItem : BaseModel
{
    public long WaveId { get; set; }

    public long Opening { get; set; }

    public long Start { get; set; }

    public long Appeared { get; set; }

    public long EnemyAppeared { get; set; }

    public long Cleared { get; set; }

    public long AfterCleared { get; set; }

    public long Cheer { get; set; }

    public long Ending { get; set; }
}
