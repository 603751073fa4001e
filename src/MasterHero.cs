/*
 * Extends the shared hero master with categories, usages and skins, and turns ids into master
 * records through DataService lookups. HeroStats and MasterHeroSkins are built lazily from the id
 * lists Stats and AdditionalAvatars and cached in fields, and ResetCache clears the stats cache so
 * the next read rebuilds it. GetAttrs, DefaultMasterHeroSkin, MasterAnimation and
 * GetHeroSkinByRarity all read HeroStats to choose a stat by rarity, and the other three of them
 * cast the chosen entry to MasterHeroStat.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class MasterHero : MasterHeroBase
{

    /// <summary>
    /// Cache behind MasterHeroSkins; null means the list has not been built yet.
    /// </summary>
    private List<MasterHeroSkin> _masterHeroSkins;

    public string CharacterVoice
    {
        get;
        set;
    }

    public bool IsSpecial
    {
		get;
		set;
	}

    public List<long> Categories
    {
        get;
        private set;
    }

    public List<long> SubCategories
    {
        get;
        private set;
    }

    public bool ContainSubCategory(long id)
    {
        // Requires SubCategories to be set, because a null list makes Contains throw.
        return SubCategories.Contains(id);
    }

    public long ImageArt
    {
        get;
        set;
    }

    public List<HeroUsageItem> Usages
    {
        get;
        set;
    }

    public List<MasterOverlimitPattern> SpecifiedUsages
    {
        get;
        set;
    }

    public bool IsInCategories
    {
        get
        {
            // A null list and an empty list both count as not being in any category.
            if (Categories != null)
                return Categories.Count > 0;
            return false;
        }
    }

    public List<long> AdditionalAvatars
    {
        get;
        set;
    }

    public List<MasterHeroSkin> MasterHeroSkins
    {
        get
        {
            // Built once, on first read, from AdditionalAvatars, which must be non-null here. Ids
            // with no MasterHeroSkin record are dropped, so this list can be shorter than
            // AdditionalAvatars.
            if (_masterHeroSkins == null)
            {
                _masterHeroSkins = new List<MasterHeroSkin>();
                for (int i = 0; i < AdditionalAvatars.Count; i++)
                {
                    var item = DataService<long, MasterData>.Instance.Get<MasterHeroSkin>(AdditionalAvatars[i]);
                    if (item != null)
                    {
                        _masterHeroSkins.Add(item);
                    }
                }
            }
                
            return _masterHeroSkins;
        }
    }

	/// <summary>
	/// Clears the cached HeroStats list so that it is rebuilt from Stats on the next access.
	/// </summary>
	public override void ResetCache ()
	{
		base.ResetCache();
		_heroStats = null;
	}

    public bool ContainUsage(HeroUsageType u)
    {
        // A null Usages is replaced with an empty list, so the first call also sets the property
        // and then returns false.
        if (Usages == null)
        {
            Usages = new List<HeroUsageItem>();
        }

        HeroUsageItem item = null;
        // Linear search for the first entry whose Usage equals u; finding one gives true.
        for(int i=0; i<Usages.Count; i++)
        {
            HeroUsageItem temp = Usages[i];
            if (temp.Usage.Equals(u))
            {
                item = temp;
                break;
            }
        }
        return item != null;
    }

    public bool ContainSpecifiedPattern(CustomHeroPattern u)
    {
        // Uses the same lazy setup as ContainUsage: a null SpecifiedUsages becomes an empty list
        // and the answer is false.
        if (SpecifiedUsages == null)
        {
            SpecifiedUsages = new List<MasterOverlimitPattern>();
        }

        MasterOverlimitPattern item = null;
        for (int i = 0; i < SpecifiedUsages.Count; i++)
        {
            MasterOverlimitPattern temp = SpecifiedUsages[i];
            if (temp.Pattern.Equals(u))
            {
                item = temp;
                break;
            }
        }
        return item != null;
    }

    public bool ContainSpecifiedHero(long masterHeroId, CustomHeroPattern pattern)
    {
        if (SpecifiedUsages == null)
        {
            SpecifiedUsages = new List<MasterOverlimitPattern>();
        }

        MasterOverlimitPattern item = null;
        for (int i = 0; i < SpecifiedUsages.Count; i++)
        {
            MasterOverlimitPattern temp = SpecifiedUsages[i];
            // HeroId and Pattern must both match on the same entry; an entry for this hero with a
            // different pattern does not count.
            if (temp.HeroId.Equals(masterHeroId) && temp.Pattern.Equals(pattern))
            {
                item = temp;
                break;
            }
        }
        return item != null;
    }

	public override List<MasterHeroStatBase> HeroStats {
		get {
			// Built once from the Stats id list, skipping ids that have no MasterHeroStat record,
			// so the cache keeps Stats order without the missing ids. It stays cached until
			// ResetCache runs.
			if (_heroStats == null)
			{
				_heroStats = new List<MasterHeroStatBase>() ;
				foreach (long s in Stats) {
					MasterHeroStat h = DataService<long, MasterData>.Instance.Get<MasterHeroStat> (s);
					if (h == null) {
						continue;
					}
					_heroStats.Add (h);
				}
			}

			return _heroStats;
		}
	}

    /// <summary>
    /// Returns the first stat whose Rarity equals the argument and otherwise falls back to the
    /// first stat in HeroStats. It returns null only when HeroStats is empty. Example: stats with
    /// rarities Two and Three, queried for Four, give the Two entry.
    /// </summary>
    public override MasterHeroStatBase GetAttrs(RarityType rarity)
    {
        MasterHeroStatBase temp = null;
        for (int i = 0; i < HeroStats.Count; i++)
        {
            var stat = HeroStats[i];
            if (stat.Rarity == rarity)
            {
                temp = stat;
                break;
            }
        }

        // The cast relies on the entry being a MasterHeroStat, which holds for entries the
        // HeroStats getter above adds.
        var result = (MasterHeroStat)temp;

        if (result == null)
        {
            MasterHeroStatBase stat = null;
            for (int i = 0; i < HeroStats.Count; i++)
            {
                var item = HeroStats[i];
                stat = item;
                break;
            }

            result = (MasterHeroStat)stat;
        }

        return result;
    }

    public override MasterHeroSkin DefaultMasterHeroSkin
    {
        get
        {
            // Picks the stat with the lowest Rarity.ToInt() and looks up its first skin id. The
            // result is null when there are no stats or when the lookup finds no MasterHeroSkin.
            var hero = HeroStats.OrderBy(x => x.Rarity.ToInt()).FirstOrDefault();
            if (hero != null)
            {
                MasterHeroStat stat = (MasterHeroStat) hero;
                var heroSkin =
                    DataService<long, MasterData>.Instance.Get<MasterHeroSkin>(
                        stat.Skins.FirstOrDefault());
                if (heroSkin != null)
                {
                    return heroSkin;
                }
            }
            return null;
        }
    }

    public override long MasterHeroIcon
    {
        get
        {
            // DefaultMasterHeroSkin is evaluated twice here, and each time it re-sorts HeroStats
            // and repeats the lookup; the result is 0 when no skin resolves.
            if (DefaultMasterHeroSkin != null)
            {
                return DefaultMasterHeroSkin.HeroIcon;
            }
            return 0;
        }
    }

    public override string MasterHeroSkin
    {
        get
        {
            if (DefaultMasterHeroSkin != null)
            {
                // Falls back to an empty string when no default skin resolves.
                return DefaultMasterHeroSkin.SkinName;
            }
            return string.Empty;
        }
    }

    public override long MasterAnimation
    {
        get
        {

            // Takes the same lowest-rarity stat that DefaultMasterHeroSkin uses; an empty
            // HeroStats gives 0.
            var hero = HeroStats.OrderBy(x => x.Rarity.ToInt()).FirstOrDefault();
            if (hero != null)
            {
                return hero.MasterAnimator.HeroSpine;
            }
            return 0;
        }
    }

    public virtual MasterHeroSkin GetHeroSkinByRarity(RarityType rarity)
    {
        // Unlike GetAttrs, this has no fallback: if no stat has exactly this rarity, or that stat
        // has no skins, the result is null.
        var hero = HeroStats.FirstOrDefault(x => x.Rarity == rarity);
        if (hero != null)
        {
            MasterHeroStat stat = (MasterHeroStat)hero;
            if (stat.Skins.Count > 0)
            {
                var heroSkin =
                    DataService<long, MasterData>.Instance.Get<MasterHeroSkin>(
                        stat.Skins.FirstOrDefault());
                return heroSkin;
            }
        }
        return null;
    }
}
