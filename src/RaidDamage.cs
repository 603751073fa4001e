/// <summary>
/// Raid Damage
/// </summary>
[FirstLetterLowercase]
public class RaidDamage : UserModel
{
    #region Constructor
    public RaidDamage()
    {

    }
    #endregion

    #region property
    /// <summary>
    /// Attacker Id
    /// </summary>
    public long AttackerId { get; set; }

    /// <summary>
    /// Amount of damage brings
    /// </summary>
    public int Damage { get; set; }
    #endregion
}
