/*
 * Integer From–To span with an activity check and an inclusive range test.
 */
using System;

public class MasterRangeNumber : BaseModel
{
    public int From { get; private set; }

    public int To { get; private set; }

    /// <summary>
    /// False for 0–0 and whenever From is not below To, e.g. 5–5 or 7–3; 2–9 is active.
    /// </summary>
    public bool IsActiveCondition
    {
        get
        {
            if (From.Equals(0) && To.Equals(0))
            {
                return false;
            }
            return (From < To);
        }
    }

    /// <summary>
    /// Inclusive on both ends and independent of IsActiveCondition: From=3, To=5 accepts 3, 4, 5,
    /// and 0–0 accepts 0.
    /// </summary>
    public bool IsInRange(int range)
    {
        return range >= From && range <= To;
    }
}
