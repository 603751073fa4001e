using System;

/// <summary>
/// Minimum version that forces an update.
/// </summary>
[FirstLetterLowercase]
public class ForceUpdateData : BaseModel
{
    public ForceUpdateData() { }

    /// <summary>
    /// Version to update
    /// </summary>
    public long ForceUpdateVersion { get; private set; }
}
