/// <summary>
/// Master data for Store Review feature
/// </summary>
public class StoreReviewFeatureData : BaseModel
{
    /// <summary>
    /// Enable gates the store review prompt and its RewardPackage.
    /// </summary>
    public StoreReviewFeatureData() { }

    public bool Enable { get; set; }

    /// <summary>
    /// Package reward
    /// </summary>
    public long RewardPackage { get; set; }

    /// <summary>
    /// Link to iOS Sotre
    /// </summary>
    public string LinkIOS { get; set; }

    /// <summary>
    /// Link to android market
    /// </summary>
    public string LinkAndroid { get; set; }
}
