/// <summary>
/// One row of the dungeon schedule popup: the dungeon's banner and name and the start and end time
/// of one of its schedules.
/// </summary>
public class DungeonScheduleRowInfo
{
    public long Banner { get; set; }
    public string Name { get; set; }
    public string StartTime { get; set; }
    public string EndTime { get; set; }
}
