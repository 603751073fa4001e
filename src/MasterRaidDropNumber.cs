/// <summary>
/// Level with two item count values.
/// </summary>
public class MasterRaidDropNumber : BaseModel
{
    public int Level { get; private set; }

    public int NumberItem1 { get; private set; }

    public int NumberItem2 { get; private set; }
}
