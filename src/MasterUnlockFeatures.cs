using System.Collections.Generic;

/// <summary>
/// A master record of the features that unlock: each item's feature, the level or story that
/// unlocks it and its guide story.
/// </summary>
public class MasterUnlockFeatures : MasterModel
{
    public MasterUnlockFeatures()
    {
    }

    public List<UnlockFeatureItem> UnlockFeatures { get; set; }
}
