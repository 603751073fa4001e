/*
 * Reads the single MasterHeroStrengthen record and turns it into hero training tables and lookups.
 * These cover level-up cost per rarity, over-limit material exp per step and rarity, exp per level
 * and rarity, and over-limit cost and material pattern by rarity and step. LevelUpCost,
 * MaterialEXPOverlimit and ExpNormalNextLevel build their arrays on first access and keep them.
 * The other members query DataService on each call. Rarity columns run from 0 to MAX_HERO_RARITY -
 * 1.
 */
using com.lanbeto.aya2.flatbuffers.common;
using System.Linq;

/// <summary>
/// MasterDataの中で育成関連のデータを管理する
/// </summary>
public class MasterHeroStrengthenService : Service<MasterHeroStrengthenService>
{
    /// <summary>
    /// Table caches; each stays null until its property is first read.
    /// </summary>
    private int[] _levelUpCost;

    private long[,] _materialEXPOverlimit;

    private long[,] _expNormalNextLevel;

    /// <summary>
    /// Returns the first LevelUpExpReceives entry matching the rarity, or null when the record or a
    /// matching entry is missing.
    /// </summary>
    public HeroLevelExpReceivce InitHeroExpForMaterial(RarityType rarity)
    {
        var heroStrengthen = DataService<long, MasterData>.Instance.GetOne<MasterHeroStrengthen>();
        if(heroStrengthen == null)
        {
            return null;
        }
        return heroStrengthen.LevelUpExpReceives.FirstOrDefault(exp => exp.Rarity == rarity);
    }

    public int[] LevelUpCost
    {
        get
        {
            if (_levelUpCost == null)
            {
                var masterHeroStrengthen = DataService<long, MasterData>.Instance.GetOne<MasterHeroStrengthen>();
                // Index 0 holds One up to index 5 holding Six, so these writes need
                // MAX_HERO_RARITY to be at least 6.
                _levelUpCost = new int[GameDefine.MAX_HERO_RARITY];
                _levelUpCost[0] = masterHeroStrengthen.LevelUpCosts.One;
                _levelUpCost[1] = masterHeroStrengthen.LevelUpCosts.Two;
                _levelUpCost[2] = masterHeroStrengthen.LevelUpCosts.Three;
                _levelUpCost[3] = masterHeroStrengthen.LevelUpCosts.Four;
                _levelUpCost[4] = masterHeroStrengthen.LevelUpCosts.Five;
                _levelUpCost[5] = masterHeroStrengthen.LevelUpCosts.Six; 
            }

            return _levelUpCost;
        }
    }

    public long[,] MaterialEXPOverlimit
    {
        get
        {
            if (_materialEXPOverlimit == null)
            {
                var masterHeroStrengthen = DataService<long, MasterData>.Instance.GetOne<MasterHeroStrengthen>();
                var times = masterHeroStrengthen.OverLimitExpReceives.Count;
                // One row per over-limit step: [i, j] is the exp for step i at rarity column j.
                _materialEXPOverlimit = new long[times, GameDefine.MAX_HERO_RARITY];

                for (int i = 0; i < times; ++i)
                {
                    var heroRecordConfig = masterHeroStrengthen.OverLimitExpReceives[i];
                    _materialEXPOverlimit[i, 0] = heroRecordConfig.One;
                    _materialEXPOverlimit[i, 1] = heroRecordConfig.Two;
                    _materialEXPOverlimit[i, 2] = heroRecordConfig.Three;
                    _materialEXPOverlimit[i, 3] = heroRecordConfig.Four;
                    _materialEXPOverlimit[i, 4] = heroRecordConfig.Five;
                    _materialEXPOverlimit[i, 5] = heroRecordConfig.Six;
                }
            }
            return _materialEXPOverlimit;
        }
    }

    public long[,] ExpNormalNextLevel
    {
        get
        {
            if (_expNormalNextLevel == null)
            {

				var masterHeroStrengthen = this.MasterHeroStrengthen;
				if(masterHeroStrengthen == null || masterHeroStrengthen.LevelUpRequires == null)
				{
					// Without the record or its LevelUpRequires, a new zero-filled 41-row array is
					// returned and not cached, so the next access tries the master data again.
					return new long[41, GameDefine.MAX_HERO_RARITY];
				}
				var rarityCount = GameDefine.MAX_HERO_RARITY;
				// [i, j] is Stars[j] of level row i; each Stars list must have at least
				// MAX_HERO_RARITY entries.
				_expNormalNextLevel = new long[masterHeroStrengthen.LevelUpRequires.Count, rarityCount];
				for (int i = 0; i < masterHeroStrengthen.LevelUpRequires.Count; i++)
				{
					var heroRecordConfig = masterHeroStrengthen.LevelUpRequires[i];

					for (int j = 0; j < rarityCount; ++j)
					{
						_expNormalNextLevel[i, j] = heroRecordConfig.Stars[j];
					}
				}
			}

            return _expNormalNextLevel;
        }
    }

    /// <summary>
    /// time is a 0-based step: 0 gives Time1 through 4 giving Time5. Any other time, or no entry
    /// for the rarity, gives 0.
    /// </summary>
    public int OverlimitCost(RarityType rarity, int time)
    {
        var masterHeroStrengthen = DataService<long, MasterData>.Instance.GetOne<MasterHeroStrengthen>();
        var overlimit =
            masterHeroStrengthen.OverLimitRequires.FirstOrDefault(list => list.Rarity == rarity);
        if(overlimit != null)
        {
            switch (time)
            {
                case 0:
                    return overlimit.Time1;
                case 1:
                    return overlimit.Time2;
                case 2:
                    return overlimit.Time3;
                case 3:
                    return overlimit.Time4;
                case 4:
                    return overlimit.Time5;
            }
        }
        return 0;
    }

    public MasterMaterialPattern OverlimitRequireds(RarityType rarity, int time)
    {
        var masterHeroStrengthen = DataService<long, MasterData>.Instance.GetOne<MasterHeroStrengthen>();
        var overlimit =
            masterHeroStrengthen.OverLimitPatterns.FirstOrDefault(list => list.MaterialRarity == rarity);
        // patternId stays 0 when no pattern matches the rarity or time is outside 0 to 4, and the
        // lookup below is then made with 0.
        long patternId = 0;
        if(overlimit != null)
        {
            switch (time)
            {
                case 0:
                    patternId = overlimit.Time1;
                    break;
                case 1:
                    patternId = overlimit.Time2;
                    break;
                case 2:
                    patternId = overlimit.Time3;
                    break;
                case 3:
                    patternId = overlimit.Time4;
                    break;
                case 4:
                    patternId = overlimit.Time5;
                    break;
            }
        }

        var materialNumber = DataService<long, MasterData>.Instance.Get<MasterMaterialPattern>(patternId);
        if(materialNumber != null)
        {
            return materialNumber;
        }

        return null;
    }

    /// <summary>
    /// Not cached: every read fetches the record from DataService again.
    /// </summary>
    public MasterHeroStrengthen MasterHeroStrengthen
    {
        get
        {
            return DataService<long, MasterData>.Instance.GetOne<MasterHeroStrengthen>();
        }
    }
}
