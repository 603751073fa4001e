/// < summary >
/// Arena season of user
/// < /summary >
[FirstLetterLowercase]
public class UserArenaSession : UserModel
{
    #region constructor

    public UserArenaSession()
    {
    }

    /// <summary>
    /// The record Id equals the season id, so there is one record per season.
    /// </summary>
    public UserArenaSession(long sessionId, int point, int rank, RewardStatusType rewardStatus, int win, int lose)
    {
        Id = sessionId;
        ArenaSession = sessionId;
        Point = point;
        Rank = rank;
        RewardStatus = rewardStatus;
        Win = win;
        Lose = lose;
    }
    #endregion

    #region Property
    /// <summary>
    /// ID of arena season
    /// </summary>
    public long ArenaSession { get; set; }

    /// <summary>
    /// Total grty of season (not include Init Grade RP)
    /// </summary>
    public int Point { get; set; }

    /// <summary>
    /// Rank of User in the season
    /// </summary>
    public int Rank { get; set; }

    /// <summary>
    /// Total win in battle time
    /// </summary>
    public int Win { get; set; }

    /// <summary>
    /// Total lost in battle time
    /// </summary>
    public int Lose { get; set; }

    /// <summary>
    /// Type of reward received in the current species
    /// </summary>
    public RewardStatusType RewardStatus { get; set; }

    /// <summary>
    /// The last time user received reward
    /// </summary>
    public long ReceivedRewardDate { get; set; }
    #endregion
}
