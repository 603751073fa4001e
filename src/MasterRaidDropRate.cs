/*
 * Eleven drop rates for one level, also exposed as an ordered list. ListRate is built on first
 * access and then reused, so index 0 holds RateItem1 and index 10 holds RateItem11.
 */
using System.Collections.Generic;

public class MasterRaidDropRate : BaseModel
{
    public int Level { get; private set; }

    public float RateItem1 { get; private set; }

    public float RateItem2 { get; private set; }

    public float RateItem3 { get; private set; }

    public float RateItem4 { get; private set; }

    public float RateItem5 { get; private set; }

    public float RateItem6 { get; private set; }

    public float RateItem7 { get; private set; }

    public float RateItem8 { get; private set; }

    public float RateItem9 { get; private set; }

    public float RateItem10 { get; private set; }

    public float RateItem11 { get; private set; }

    /// <summary>
    /// Snapshot taken on the first ListRate read; the same list instance is returned afterwards, so
    /// changes a caller makes to it are seen by every later reader.
    /// </summary>
    List<float> _listRate;
    public List<float> ListRate
    {
        get
        {
            if (_listRate == null)
            {
                _listRate = new List<float>()
                {
                    RateItem1,
                    RateItem2,
                    RateItem3,
                    RateItem4,
                    RateItem5,
                    RateItem6,
                    RateItem7,
                    RateItem8,
                    RateItem9,
                    RateItem10,
                    RateItem11
                };
            }
            return _listRate;
        }
    }
}
