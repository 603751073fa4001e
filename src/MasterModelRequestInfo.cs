using System.Collections.Generic;

/// <summary>
/// Master infomation for each model to request to master for update
/// </summary>
[FirstLetterLowercase]
public class MasterModelRequestInfo : BaseModel
{
    /// <summary>
    /// Ids starts empty, which requests a full update of Model unless ids are added.
    /// </summary>
    public MasterModelRequestInfo()
    {
        Ids = new List<long>();
    }

    /// <summary>
    /// Model information need to update
    /// </summary>
    public string Model { get; set; }

    /// <summary>
    /// Id: need to update specific and will full update if empty
    /// </summary>
    public List<long> Ids { get; set; }
}
