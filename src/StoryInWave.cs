/// <summary>
/// Story ids for each wave moment: opening, start, appearances, clear, cheer and ending.
/// </summary>
public class StoryInWave : BaseModel
{
    public long Opening { get; set; }

    public long Start { get; set; }

    public long Appeared { get; set; }

    public long EnemyAppeared { get; set; }

    public long Cleared { get; set; }

    public long AfterCleared { get; set; }

    public long Cheer { get; set; }

    public long Ending { get; set; }
}
