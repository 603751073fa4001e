/// <summary>
/// Guild reward for a level and a From–To span: gold and stamina, all zero by default.
/// </summary>
public class MasterGuildReward : BaseModel
{
    public MasterGuildReward()
    {
        Level = 0;
        From = 0;
        To = 0;
        Gold = 0;
        Stamina = 0;
    }

    public int Level { get; set; }
    public int From { get; set; }
    public int To { get; set; }
    public int Gold { get; set; }
    public int Stamina { get; set; }
}
