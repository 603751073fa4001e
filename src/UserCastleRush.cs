using System.Collections.Generic;

/// <summary>
/// User's saved data form Castle Rush event
/// </summary>
public class UserCastleRush
{
    #region Constructor

    public UserCastleRush()
    {
    }

    #endregion

    #region Property

    /// <summary>
    /// Total point of Castle Rush
    /// </summary>
    public int CastleRushPoint { get; set; }

    /// <summary>
    /// Total point of Seven Knights Point
    /// </summary>
    public List<UserSKP> SevenKnightsPoints { get; set; }

    #endregion
}

/// <summary>
/// Seven Knights Point class
/// </summary>
public class UserSKP
{
    #region Constructor

    public UserSKP()
    {
    }

    #endregion

    #region Property

    /// <summary>
    /// Points of one SKP entry, valid until EndTime.
    /// </summary>
    public int Point { get; set; }

    /// <summary>
    /// An int, unlike the long timestamps elsewhere.
    /// </summary>
    public int EndTime { get; set; }

    #endregion
}
