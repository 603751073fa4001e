/// <summary>
/// Day number paired with one count.
/// </summary>
public class PassBonusReceive1 : BaseModel
{
    public int Day { get; set; }

    public int Number { get; set; }
}
