/// < summary >
/// Arena User
/// < /summary >
[FirstLetterLowercase]
public class UserArena : UserModel
{
    #region Constructor
    public UserArena()
    {
    }
    #endregion


    /// <summary>
    /// Arena Sub Grade not start with 0: Si Min = 1
    /// </summary>
    public long SubGrade { get; set; }

    /// <summary>
    /// RP
    /// </summary>
    public int Point { get; set; }

    /// <summary>
    /// Win
    /// </summary>
    public int Win { get; set; }

    /// <summary>
    /// Lose
    /// </summary>
    public int Lose { get; set; }

    /// <summary>
    /// Draw
    /// </summary>
    public int Draw { get; set; }

    /// <summary>
    /// Win streak
    /// </summary>
    public int WinStreak { get; set; }

    /// <summary>
    /// Total battles
    /// </summary>
    public long TotalBattle { get; set; }

    /// <summary>
    /// Time of latest battle
    /// </summary>
    public long LastFightTime { get; set; }

    #region Props
    /// <summary>
    /// Total match:  win + lose + draw
    /// </summary>
    public int TotalMatch { get { return Win + Lose + Draw; } }

    /// <summary>
    /// Winrate
    /// </summary>
    public int WinRate { get; set; }
    #endregion
}
