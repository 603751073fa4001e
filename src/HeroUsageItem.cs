/// <summary>
/// Record carrying a single hero usage type value.
/// </summary>
public class HeroUsageItem : BaseModel
{
    public HeroUsageType Usage { get; set; }
}
