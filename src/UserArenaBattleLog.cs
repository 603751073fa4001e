/// <summary>
/// Arena Logs
/// </summary>
[FirstLetterLowercase]
public class UserArenaBattleLog : UserModel
{
    #region Constructor
    public UserArenaBattleLog()
    {
    }
    #endregion

    #region Property
    /// <summary>
    /// Session id
    /// </summary>
    public long SessionId { get; set; }

    /// <summary>
    /// Information of user
    /// </summary>
    public UserPlayerArena UserInfo { get; set; }

    /// <summary>
    /// Information of another user
    /// </summary>
    public UserPlayerArena OpponentInfo { get; set; }

    /// <summary>
    /// Time of battle
    /// </summary>
    public long PlayDate { get; set; }

    /// <summary>
    /// Status of battle, has finished or not
    /// </summary>
    public bool Finished { get; set; }
    #endregion
}
