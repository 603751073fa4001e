using System.Collections.Generic;

/// <summary>
/// MasterDocumentary
/// </summary>
public class MasterDocumentary : MasterModel
{
    /// <summary>
    /// Name and Description hold ids; unlocking depends on Type and UnlockStoryList.
    /// </summary>
    public MasterDocumentary() { }

    /// <summary>
    /// Name id
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Description id
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// Unlock type
    /// </summary>
    public UnLockStoryType Type { get; set; }

    /// <summary>
    /// UnlockStory id
    /// </summary>
    public List<long> UnlockStoryList { get; set; }

    /// <summary>
    /// Button id
    /// </summary>
    public long Button { get; set; }

    /// <summary>
    /// Background id
    /// </summary>
    public long Background { get; set; }

    /// <summary>
    /// Map id
    /// </summary>
    public long Map { get; set; }
}
