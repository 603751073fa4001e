/// <summary>
/// User's count of runs for one dungeon schedule master id.
/// </summary>
[FirstLetterLowercaseAttribute]
public class UserDungeonSchedule : BaseModel
{
    public string MasterId { get; set; }

    public int CurrentTimes { get; set; }
}
