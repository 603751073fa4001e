using System.Collections.Generic;

/// <summary>
/// Master data for HeroRecordConfig
///000000	1	INT32	1_star
///000004	2	INT32	2_star
///000008	3	INT32	3_star
///00000C	4	INT32	4_star
///000010	5	INT32	5_star
///000014	6	INT32	6_star
/// </summary>
public class HeroRecordConfig : BaseModel
{

    /// <summary>
    /// Each star count starts at 0, so a missing column counts as 0.
    /// </summary>
    public HeroRecordConfig()
    {
        One = 0;
        Two = 0;
        Three = 0;
        Four = 0;
        Five = 0;
        Six = 0;
    }
    
    /// <summary>
    /// 000000	1	INT32	1_star
    /// </summary>
    public int One { get; private set; }

    /// <summary>
    /// 000004	2	INT32	2_star
    /// </summary>
    public int Two { get; private set; }

    /// <summary>
    /// 000008	3	INT32	3_star
    /// </summary>
    public int Three { get; private set; }

    /// <summary>
    /// 00000C	4	INT32	4_star
    /// </summary>
    public int Four { get; private set; }

    /// <summary>
    /// 000010	5	INT32	5_star
    /// </summary>
    public int Five { get; private set; }

    /// <summary>
    /// 000014	6	INT32	6_star
    /// </summary>
    public int Six { get; private set; }

    /// <summary>
    /// Built once on first read; if One to Six change afterwards the cached list keeps the old
    /// values.
    /// </summary>
    List<long> _stars;
    public List<long> Stars
    {
        get
        {
            if (_stars == null)
            {
                // Index 0 holds the 1-star value and index 5 the 6-star value, so Stars[stars - 1]
                // reads the count for a given star level.
                _stars = new List<long>
                {
                    One,
                    Two,
                    Three,
                    Four,
                    Five,
                    Six
                };
            }
            return _stars;
        }
    }
}
