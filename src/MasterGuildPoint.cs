/// <summary>
/// Pairs a level with a point value, both starting at zero.
/// </summary>
public class MasterGuildPoint : BaseModel
{
    public MasterGuildPoint()
    {
        Level = 0;
        Point = 0;
    }

    public int Level { get; set; }
    public int Point { get; set; }
}
