/// <summary>
/// Holds a chapter id, a world id and a difficulty as settable properties.
/// </summary>
public class CurrentLocation
{
    public CurrentLocation()
    {
    }

    public long ChapterId { get; set; }

    public long WorldId { get; set; }

    public DifficultyType DifficultyType { get; set; }
}
