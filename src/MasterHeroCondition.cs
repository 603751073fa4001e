/*
 * Holds a named condition on a hero, expressed as three flags, which CheckCondition tests against
 * HeroService.
 */
using System.Linq;

public class MasterHeroCondition : MasterModel
{
	public string Name
    {
		get;
		set;
	}

	public bool Collected {
		get;
		set;
	}

	public bool MaxRank {
		get;
		set;
	}

	public bool MaxRankMaxLevel {
		get;
		set;
	}

	public bool CheckCondition(MasterHero masterHero)
    {
        // Takes the highest rarity among the hero's stats; Max throws on an empty list, so
        // HeroStats needs at least one entry. Only the first set flag is checked, in the order
        // Collected, MaxRank, MaxRankMaxLevel, and with no flag set the result is false.
        RarityType rarityType = masterHero.HeroStats.Max(x => x.Rarity);
		if (Collected)
        {
			return Service<HeroService>.Instance.HasMaster(masterHero.Id);
		} else if (MaxRank)
        {
            return Service<HeroService>.Instance.HasMaster(masterHero.Id, rarityType);
		} else if (MaxRankMaxLevel)
        {
            return Service<HeroService>.Instance.HasMaster(masterHero.Id, rarityType, GameDefine.MAX_LEVEL_NORMAL);
		}
		return false;
	}
}
