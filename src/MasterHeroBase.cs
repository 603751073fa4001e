/*
 * Base hero master data: name, type, voice id, stat ids and knockout values, plus rarity helpers
 * over HeroStats. Here HeroStats just returns the protected _heroStats field. MaxRarity, MinRarity
 * and GetAttrs read through the virtual HeroStats, so a subclass's override supplies their list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class MasterHeroBase : MasterModel
{

	/// <summary>
	/// Backing list for HeroStats; it stays null unless a subclass assigns it.
	/// </summary>
	protected List<MasterHeroStatBase> _heroStats;

	public string Name
	{
		get;
		protected set;
	}

    public string Description
	{
		get;
		protected set;
	}

	public string Hiragana
	{
		get;
		protected set;
	}

	public HeroType Type
	{
		get;
		protected set;
	}

	public HeroSubType SubType
	{
		get;
		protected set;
	}

	public long Voice
	{
		get;
		set;
	}

	public List<long> Stats {
		get;
		protected set;
	}

	public float KnockoutDistance {
		get;
		protected set;
	}

    public float KnockoutTime
    {
        get;
        protected set;
    }

	public virtual List<MasterHeroStatBase> HeroStats {
		get{
            return _heroStats;
		}
	}

    public virtual MasterHeroStatBase MaxRarity
    {
        get
        {
            // A null or empty stat list gives null rather than throwing.
            if (HeroStats == null || HeroStats.Count < 1)
            {
                return null;
            }

            MasterHeroStatBase stat = null;
            // Sorts by rarity in descending order and takes the first entry, so the highest-rarity
            // stat wins; ties keep list order because OrderByDescending is stable.
            foreach (MasterHeroStatBase s in HeroStats.OrderByDescending(x => x.Rarity.ToInt())) {
                stat = s;
                break;
            }

            return stat;
        }
    }

    public RarityType MinRarity
    {
        get
        {
            if (HeroStats == null || HeroStats.Count < 1)
            {
                return RarityType.One;
            }
            // Takes the first entry's rarity without sorting, so the result is the minimum only
            // when HeroStats is ordered by rarity. A null or empty list gives RarityType.One.
            return HeroStats[0].Rarity;
        }
    }

	public MasterHeroVoice HeroVoice
	{
		get
		{
			return DataService<long, MasterData>.Instance.Get<MasterHeroVoice>(Voice);
		}
	}

    /// <summary>
    /// Ignores the rarity argument and returns the first stat, or null for an empty list; HeroStats
    /// must not be null here.
    /// </summary>
    public virtual MasterHeroStatBase GetAttrs(RarityType rarity)
    {
        MasterHeroStatBase stat = null;
        foreach (MasterHeroStatBase s in this.HeroStats) {
            stat = s;
            break;
        }
        return stat;
    }

    public virtual long MasterHeroIcon { get; protected set; }

    public virtual long MasterAnimation { get; protected set; }

    public virtual string MasterHeroSkin { get; protected set; }

    public virtual MasterHeroSkin DefaultMasterHeroSkin { get; protected set; }
}
