/// <summary>
/// Level range with HP, attack, defense and speed values for rush enemies.
/// </summary>
public class RushStrongerParam : BaseModel
{
    public int LevelFrom { get; set; }

    public int LevelTo { get; set; }

    public float Hp { get; set; }

    public float Atk { get; set; }

    public float Def { get; set; }

    public float Spd { get; set; }
}
