/// <summary>
/// Mission reference by difficulty and id, resolving its master mission lazily.
/// </summary>
public class MissionItem : BaseModel
{
    public MissionItem(DifficultyType difficulty, long missionId)
    {
        Difficulty = difficulty;
        MissionId = missionId;
    }

    public DifficultyType Difficulty { get; set; }

    public long MissionId { get; set; }

    /// <summary>
    /// Cached after a non-null lookup and not refreshed if MissionId changes later.
    /// </summary>
    private MasterMission _master;
    public MasterMission Master
    {
        get
        {
            if (_master == null)
            {
                _master = DataService<long, MasterData>.Instance.Get<MasterMission>(MissionId);
            }

            return _master;
        }

    }

}
