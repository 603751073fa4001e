/// <summary>
/// Holds a chapter id and a mission id, a difficulty and three flags; the constructor sets both ids
/// to 0 and the first flag to false.
/// </summary>
public class ConversationAdvetureMission
{
    public long ChapterId { get; set; }

    public long MissionId { get; set; }

    public DifficultyType DifficultyType;

    public bool LastPreviousOrFirstCurrent { get; set; }

    public bool IsFirstMission { get; set; }

    public bool IsLastMission { get; set; }
    public ConversationAdvetureMission()
    {
        this.ChapterId = 0;
        this.MissionId = 0;
        this.LastPreviousOrFirstCurrent = false;
    }

}
