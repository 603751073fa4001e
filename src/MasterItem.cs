/*
 * Per-item counts for rarities One through Six plus a rate, exposed as a filtered map.
 */
using System.Collections.Generic;

public class MasterItem : BaseModel
{
    public long ItemId { get; private set; }

    public int One { get; private set; }

    public int Two { get; private set; }

    public int Three { get; private set; }

    public int Four { get; private set; }

    public int Five { get; private set; }

    public int Six { get; private set; }

    public float Rate { get; private set; }

    /// <summary>
    /// Builds a new map on every read, keeping only positive counts in One-to-Six order; e.g.
    /// One=0, Two=3, Five=1 gives {Two:3, Five:1}, and all zeros give an empty map, so edits to the
    /// result never persist.
    /// </summary>
    public Dictionary<RarityType, int> ValidData
    {
        get
        {
            Dictionary<RarityType, int> validData = new Dictionary<RarityType, int>();
            if (One > 0)
            {
                validData.Add(RarityType.One, One);
            }
            if (Two > 0)
            {
                validData.Add(RarityType.Two, Two);
            }
            if (Three > 0)
            {
                validData.Add(RarityType.Three, Three);
            }
            if (Four > 0)
            {
                validData.Add(RarityType.Four, Four);
            }
            if (Five > 0)
            {
                validData.Add(RarityType.Five, Five);
            }
            if (Six > 0)
            {
                validData.Add(RarityType.Six, Six);
            }
            return validData;
        }
    }
}
