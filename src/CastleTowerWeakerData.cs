/// <summary>
/// Holds a times count with attack and defense values, all starting at zero.
/// </summary>
public class CastleTowerWeakerData : BaseModel
{
    public CastleTowerWeakerData()
    {
        Times = 0;
        Atk = 0;
        Def = 0;
    }

    public int Times { get; set; }
    public int Atk { get; set; }
    public int Def { get; set; }
}
