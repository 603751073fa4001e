/// <summary>
/// The data which user use bossbattle
/// </summary>
public class UserRushStage
{
    #region constructor

    public UserRushStage()
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// Times to expand the guild boss battle with SPECIAL TICKET
    /// </summary>
    public int ExpandPlayTimes { get; set; }

    /// <summary>
    /// The boss level and the total damage of this user's rush stage.
    /// </summary>
    public int BossLevel { get; set; }

    public int TotalDamage { get; set; }
    #endregion
}
