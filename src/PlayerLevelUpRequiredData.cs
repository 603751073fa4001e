/// <summary>
/// Master data for Player Level Up Required
/// </summary>
public class PlayerLevelUpRequiredData : BaseModel
{
    /// <summary>
    /// All fields start at zero, so a missing column reads as 0 rather than failing.
    /// </summary>
    public PlayerLevelUpRequiredData()
    {
        Level = 0;
        RequiredExp = 0;
        MaxStamina = 0;
    }

    /// <summary>
    /// Level
    /// 000000	1	INT32	level
    /// </summary>
    public int Level { get; private set; }

    /// <summary>
    /// Required Exp
    /// 000004	2	INT32	required_exp
    /// </summary>  
    public int RequiredExp { get; private set; }

    /// <summary>
    /// Max stamina
    /// 000008	3	INT32	stamina
    /// </summary>
    public int MaxStamina { get; private set; }
}
