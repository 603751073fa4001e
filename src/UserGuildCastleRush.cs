/// <summary>
/// User's saved data form Guild Castle Rush
/// </summary>
public class UserGuildCastleRush
{
    #region Constructor

    public UserGuildCastleRush()
    {
    }

    #endregion

    #region Property

    /// <summary>
    /// Player has reached max rank
    /// </summary>
    public bool HasReachedMaxRank { get; set; }


    #endregion
}
