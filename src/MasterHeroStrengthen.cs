/*
 * Groups strengthening settings: success rate and factors, fusion config and packages, level-up
 * costs and requirements, over-limit requirements and patterns, expand configs, experience tables
 * and material patterns.
 */
using System.Collections.Generic;

public class MasterHeroStrengthen : MasterModel
{
    public int BigSuccessRate {
        get; set;
    }

    public int BigSuccessFactor {
        get; set;
    }

    public int SpecialFactor {
        get; set;
    }

    public HeroFusionConfig FusionConfig {
        get; set;
    }

    public List<CommonItem> FusionPackages {
        get;
        set;
    }

    public HeroRecordConfig LevelUpCosts {
        get; private set;
    }

    public List<HeroRecordConfig> LevelUpRequires {
        get; private set;
    }

    public List<HeroOverLimitRequired> OverLimitRequires {
        get; private set;
    }

    public List<HeroOverLimitPattern> OverLimitPatterns {
        get; private set;
    }

	public List<HeroExpandConfig> ExpandConfigs {
		get; private set;
	}

    public List<HeroLevelExpReceivce> LevelUpExpReceives {
        get; private set;
    }

    public List<HeroRecordConfig> OverLimitExpReceives {
        get; private set;
    }

    public List<MaterialPatternSetting> MaterialPatterns
    {
        get; private set;
    }

    /// <summary>
    /// Creates every list and config object empty, so anything not filled in later reads as an
    /// empty collection rather than null. Eight of the ten properties have private setters, so only
    /// this class can replace them.
    /// </summary>
    public MasterHeroStrengthen ()
	{
        FusionConfig = new HeroFusionConfig();
        FusionPackages = new List<CommonItem>();
        LevelUpCosts = new HeroRecordConfig();
        LevelUpRequires = new List<HeroRecordConfig>();

        OverLimitRequires = new List<HeroOverLimitRequired>();
        OverLimitPatterns = new List<HeroOverLimitPattern>();

        ExpandConfigs = new List<HeroExpandConfig>();

        LevelUpExpReceives = new List<HeroLevelExpReceivce>();
        OverLimitExpReceives = new List<HeroRecordConfig>();

        MaterialPatterns = new List<MaterialPatternSetting>();
    }
}
