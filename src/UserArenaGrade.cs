/// <summary>
/// Arena species in user
/// </summary>
[FirstLetterLowercase]
public class UserArenaGrade : UserModel
{
    #region Constructor

    public UserArenaGrade()
    {
    }

    /// <summary>
    /// The record Id is the master grade id, so each grade appears at most once per user. Rewards
    /// always start as New.
    /// </summary>
    public UserArenaGrade(long masterId, ArenaGradeStatusType status, int index)
    {
        Id = masterId;
        MasterGradeId = masterId;
        RewardStatus = RewardStatusType.New;
        GradeStatus = status;
        // The position in the grade list. It may differ from the master id order.
        Index = index;
    }

    #endregion

    #region Property

    /// <summary>
    /// Master Id of arena species
    /// </summary>
    public long MasterGradeId { get; set; }

    /// <summary>
    /// Status of arena species
    /// </summary>
    public ArenaGradeStatusType GradeStatus { get; set; }

    /// <summary>
    /// Status of reward
    /// </summary>
    public RewardStatusType RewardStatus { get; set; }

    /// <summary>
    /// Index of arena species in the list
    /// </summary>
    public int Index { get; set; }
    #endregion
}
