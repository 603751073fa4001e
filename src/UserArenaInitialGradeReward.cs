/// < summary >
/// The ArenaInitialGradeReward(Grade RP/Grade name) user received when the arena season start
/// The value will be update wwhen user receive, it will be init when the arena has finished
/// < /summary >
[FirstLetterLowercase]
public class UserArenaInitialGradeReward : UserModel
{
    #region constructor
    public UserArenaInitialGradeReward()
    {
    }
    #endregion


    /// <summary>
    /// Master ID of ArenaGrade arena
    /// </summary>
    public long MasterGradeId { get; set; }

    /// <summary>
    /// Time received
    /// </summary>
    public long ReceivedTime { get; set; }
}
