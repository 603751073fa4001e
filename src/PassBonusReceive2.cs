/// <summary>
/// Day number paired with two counts.
/// </summary>
public class PassBonusReceive2 : BaseModel
{
    public int Day { get; set; }

    public int Number1 { get; set; }

    public int Number2 { get; set; }
}
