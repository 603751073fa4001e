/// < summary >
/// Badge Manager
/// < /summary >
[FirstLetterLowercase]
public class UserBadgeNum : UserModel
{
    #region constructor

    public UserBadgeNum()
    {
    }

    #endregion

    #region Properties
    /// <summary>
    /// Badge typekey
    /// </summary>
    public int Type { get; set; }

    /// <summary>
    /// Total amount
    /// </summary>
    public int Number { get; set; }

    #endregion

    /// <summary>
    /// Check if there is any badge
    /// </summary>
    public bool HasBadge()
    {
        // The same counter logic as LocalBadgeNum, but stored as user data.
        return Number > 0;
    }

    /// <summary>
    /// Reset the amount, return false if there was nothing to reset
    /// </summary>
    public bool Clean()
    {
        // Returns false on zero or negative values without changing them, so callers can skip a
        // refresh.
        if (Number < 1)
        {
            return false;
        }

        Number = 0;
        return true;
    }
}
