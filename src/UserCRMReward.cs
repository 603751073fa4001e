/// <summary>
/// Reward received
/// </summary>
[FirstLetterLowercase]
public class UserCRMReward : BaseModel
{
    #region Constructor

    public UserCRMReward()
    {
    }

    #endregion

    #region Property

    /// <summary>
    /// Trigger Id
    /// </summary>
    public string TriggerId { get; set; }

    #endregion
}
