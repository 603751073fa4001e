/// <summary>
/// Master record pairing a float Value with a float Probability.
/// </summary>
public class ModifyValueByChance : BaseModel
{
    public ModifyValueByChance() { }

    public float Value { get; set; }

    /// <summary>
    /// Probability
    /// </summary>
    public float Probability { get; set; }
}
