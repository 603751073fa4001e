using System.Collections.Generic;

/// <summary>
/// MasterUnlockStory
/// </summary>
public class MasterUnlockStory : MasterModel
{
    public MasterUnlockStory() { }

    /// <summary>
    /// Stories unlocked in order, each under its condition and mission
    /// </summary>
    public List<StoryEmbedded> StoryList { get; set; }
}
