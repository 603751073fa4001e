/// <summary>
/// Adds per-rarity numbers to MasterHeroStatBase: an experience range, price, topaz, over-limit
/// caps and a strengthen pattern id. MasterHero casts its HeroStats entries to this type.
/// </summary>
public class MasterHeroStat : MasterHeroStatBase
{
	public int MinExp {
        get;
        protected set;
	}

	public int MaxExp {
		get;
		protected set;
	}

	public int Price {
		get;
		protected set;
	}

	public int Topaz {
		get;
		protected set;
	}

    public int OverLimitFactorExp {
        get;
        protected set;
    }

    public int OverLimitMaxLevel {
        get;
        protected set;
    }

    public int OverLimitMaxHp {
        get;
        protected set;
    }

    public int OverLimitMaxAtk {
        get;
        protected set;
    }

    public int OverLimitMaxDef {
        get;
        protected set;
    }

    public long StrenghthenPattern
    {
        get; set;
    }
}
