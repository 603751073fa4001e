/// <summary>
/// Expiry flag with a day count.
/// </summary>
public class MasterRewardExpire : BaseModel
{
    public bool IsExpired { get; set; }

    public int Days { get; set; }
}
