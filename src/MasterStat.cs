/// <summary>
/// Stat type with a float From–To span and a settable rate.
/// </summary>
public class MasterStat : BaseModel
{
    public StatType StatType { get; private set; }

    public float From { get; private set; }

    public float To { get; private set; }

    public float Rate { get; set; }
}
