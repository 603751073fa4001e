/// < summary >
/// Badge Manager
/// < /summary >
[FirstLetterLowercase]
public class LocalBadgeNum : UserModel
{
    #region constructor

    public LocalBadgeNum()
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
        // Kept locally per badge Type. Number counts the pending badges.
        return Number > 0;
    }

    /// <summary>
    /// Reset the amount, return false if there was nothing to reset
    /// </summary>
    public bool Clean()
    {
        // A zero or negative Number counts as nothing to reset.
        if (Number < 1)
        {
            return false;
        }

        Number = 0;
        return true;
    }
}
