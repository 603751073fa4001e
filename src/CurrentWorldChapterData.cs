/// <summary>
/// Holds world, chapter and mission ids and a difficulty as public fields.
/// </summary>
public class CurrentWorldChapterData
{
    public long WorldId;
    public long ChapterId;
    public long MissionId;
    public DifficultyType DifficultyType;
    public CurrentWorldChapterData()
    {
    }
}
