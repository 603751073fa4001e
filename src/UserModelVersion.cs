using System;
/// <summary>
/// UserModel Version
/// </summary>
[FirstLetterLowercase]

public class UserModelVersion : UserModel
{
    /// <summary>
    /// json string
    /// </summary>
    public string Model { get; set; }

    /// <summary>
    /// model version
    /// </summary>
    public int Version { get; set; }
}
