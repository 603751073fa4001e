/// <summary>
/// Master data for HeroFusionConfig
///000000	1	INT32	topaz_require
///000008	4	INT32	success_rate
/// </summary>
public class HeroFusionConfig : BaseModel
{

    /// <summary>
    /// SuccessRate starts at 100, so a row without success_rate behaves as a certain fusion while
    /// Topaz stays 0.
    /// </summary>
    public HeroFusionConfig()
    {
        Topaz = 0;
        SuccessRate = 100;
    }

    /// <summary>
    /// 000000	1	INT32	topaz_require
    /// </summary>
    public int Topaz { get; set; }

    /// <summary>
    /// 000008	4	INT32	success_rate
    /// </summary>
    public int SuccessRate { get; set; }
};
