using System.Collections.Generic;

/// <summary>
/// Global flag plus a per-feature list of scenes under maintenance.
/// </summary>
[FirstLetterLowercase]
public class MaintenanceData : BaseModel
{
    public MaintenanceData() { }

    /// <summary>
    /// Flag maintenance
    /// </summary>
    public bool IsMaintenance { get; set; }

    /// <summary>
    /// Title of message will display to user
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    /// Message display for all maintenance
    /// </summary>
    public string Message { get; set; }

    /// <summary>
    /// Message display for partial maintenance (detail in Scene filed)
    /// </summary>
    public string SceneMessage { get; set; }

    /// <summary>
    /// List scene definition
    /// </summary>
    public List<string> Scene { get; set; }

    /// <summary>
    /// Compares the enum name exactly and is case-sensitive, so Scene entries must spell
    /// FeatureDefine names. A null Scene means no feature is in maintenance.
    /// </summary>
    public bool IsMaintenanceFeature(FeatureDefine feature)
    {
        if (Scene != null)
        {
            foreach (string sceneScreen in Scene)
            {
                if (sceneScreen == feature.ToString())
                    return true;
            }
        }
        return false;
    }
}
