using System.Collections.Generic;

/// < summary >
/// Story of User (Story Mode/Arena Story) 
/// < /summary >
[FirstLetterLowercase]
public class UserChapter : UserModel
{
    #region Constructor
    public UserChapter()
    {
        MissionComplete = new List<MissionItemComplete>();
    }
    #endregion

    #region Property
    /// <summary>
    /// ID of Master Chapter
    /// </summary>
    public long MasterChapterId { get; set; }

    private List<MissionItemComplete> _missionsComplete;
    /// <summary>
    /// Completed missions of chapter
    /// </summary>
    public List<MissionItemComplete> MissionComplete
    {
        // Lazily created so that a null deserialized value never reaches callers.
        get { return _missionsComplete ?? (_missionsComplete = new List<MissionItemComplete>()); }
        set { _missionsComplete = value; }
    }
    public MasterChapter MasterChapter
    {
        get
        {
            // Looked up on every access, with no cache.
            return DataService<long, MasterData>.Instance.Get<MasterChapter>(MasterChapterId);
        }
    }
    #endregion
}
