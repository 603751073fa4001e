/// <summary>
/// Describes a feature unlock: its type, required level, lock type, and story and guide story ids.
/// </summary>
public class UnlockFeatureItem : BaseModel
{
    public UnlockFeatureItem() { }

    public UnlockFeatureType Type { get; set; }

    public int UnlockLevel { get; set; }

    public FeatureLockType LockType { get; set; }

    public long Story { get; set; }

    public long GuideStory { get; set; }
}
