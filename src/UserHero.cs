/*
 * Models a hero owned by the player on top of HeroBase, holding per-player progress (experience,
 * level cap, lock and new flags, bag placement) and resolving everything else from master data
 * through DataService and Service singletons. Most properties compute on every read: skin sets,
 * spine choice, icon, experience thresholds, material experience and overlimit costs. Master is
 * filled lazily into _masterBase, and SkinsByRarity keeps a list that ResetCache clears after the
 * base reset. ResetValue recomputes combat stats by interpolating between master minimum and
 * maximum values by level, using a second range above the normal cap. UserHeroClone copies a hero
 * by round-tripping it through GetDict and ParseDict.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[FirstLetterLowercase]
public class UserHero : HeroBase
{
    #region Properties

    /// <summary>
    /// Accumulated experience; RemainExpForNextLevel subtracts it from CurrentExpLevel.
    /// </summary>
    public long Exp
    {
        get;
        set;
    }

    public long ReceivedDate
    {
        get;
        set;
    }

    /// <summary>
    /// Current level cap; IsOverlimit is true once it exceeds MAX_LEVEL_NORMAL, and OverlimitCost
    /// and GetOverlimitPattern derive their step index from it.
    /// </summary>
    public int MaxLevel
    {
        get;
        set;
    }

    public bool IsLock
    {
        get;
        set;
    }

    public bool IsNew
    {
        get;
        set;
    }

    public HeroInBagType InBagType
    {
        get;
        set;
    }

    /// <summary>
    /// Master skin id that CurrentUserHeroSkinParamUsed looks up among the user's skin records and
    /// unlocked rarity skins.
    /// </summary>
    public long usingSkinStatsId
    {
        get;
        set;
    }

    /// <summary>
    /// -1 means no override; any other value is returned as-is by HeroIcon ahead of skin and master
    /// icons.
    /// </summary>
    public long customIconShowId = -1;

    public bool LimitTimeSell;
    public bool NewInAvatarShop;
    public long LimitTimeFromDate;
    public long LimitTimeToDate;
    #endregion

    #region Override methods

    /// <summary>
    /// Starts in the Normal bag with six equip slots: weapon and armor unlocked, then four locked
    /// slots with no assigned type, which is what CanExpandEquip counts.
    /// </summary>
    public UserHero()
    {
        this.InBagType = HeroInBagType.Normal;
        HeroEquips = new List<UserHeroEquip>();
        HeroEquips.Add(new UserHeroEquip(EquipInHeroType.UnLock, EquipSlotType.Weapon));
        HeroEquips.Add(new UserHeroEquip(EquipInHeroType.UnLock, EquipSlotType.Armor));
        HeroEquips.Add(new UserHeroEquip(EquipInHeroType.Lock, EquipSlotType.Unknown));
        HeroEquips.Add(new UserHeroEquip(EquipInHeroType.Lock, EquipSlotType.Unknown));
        HeroEquips.Add(new UserHeroEquip(EquipInHeroType.Lock, EquipSlotType.Unknown));
        HeroEquips.Add(new UserHeroEquip(EquipInHeroType.Lock, EquipSlotType.Unknown));
    }

    /// <summary>
    /// Filled on the first SkinsByRarity read and kept until ResetCache sets it back to null.
    /// </summary>
    private List<MasterHeroSkin> _skinsByRarity; //cache

    /// <summary>
    /// Clearing the skin list makes the next SkinsByRarity read rebuild it for the hero's current
    /// rarity; without this a rarity change would keep returning the old list.
    /// </summary>
    public override void ResetCache()
    {
        base.ResetCache();
        _skinsByRarity = null;
    }

    public override MasterHeroBase Master
    {
        get
        {
            // Lookup by MasterId happens once; the result is kept in _masterBase until something
            // clears it.
            if (_masterBase == null)
            {
                _masterBase = DataService<long, MasterData>.Instance.Get<MasterHero>(MasterId);
            }
            return _masterBase;
        }
    }

    public MasterHero MasterHero
    {
        // A null Master casts to null, so this is null whenever the master lookup found nothing.
        get { return (MasterHero)Master; }
    }

    public MasterHeroStat HeroAttr
    {
        get { return (MasterHeroStat) HeroBaseAttr; }
    }

    public override string CurrentSkinName
    {
        // Falls back to the default name when no skin record exists for CurrentSkinId.
        get { return (CurrentHeroSkin != null ? CurrentHeroSkin.SkinName : GameDefine.DEFAULT_SKIN_NAME); }
    }

    public MasterHeroSkin CurrentHeroSkin
    {
        get { 
			// Not cached, so each read repeats the DataService lookup; CurrentSpineIndex and
			// HeroIcon read it more than once per call.
			return DataService<long, MasterData>.Instance.Get<MasterHeroSkin>(CurrentSkinId);
			}
    }

    public override int CurrentSpineIndex
    {
        get
        {
            if (CurrentHeroSkin != null)
            {
                // Skin numbers are grouped in threes per spine; integer division gives 1 to 3 → 0,
                // 4 to 6 → 1, 7 → 2, and a number of 0 gives -1/3 = 0.
                int skinNumber = GetSkinNumber(CurrentHeroSkin.SkinName) - 1;
                return skinNumber/3;
            }
            return 0;
        }
    }

    public override long CurrentSpine
    {
        get
        {
            MasterAnimator anim = HeroBaseAttr.MasterAnimator;
            if (anim == null)
            {
                return 0;
            }
            // Index 0 or below selects the base HeroSpine; index n of 1 or more selects
            // AdditionalSpines[n - 1].
            if (CurrentSpineIndex <= 0)
            {
                return anim.HeroSpine;
            }
            // A missing additional list yields 0, while an index past its end (checked next)
            // yields the base spine.
            if (anim.AdditionalSpines == null)
            {
                return 0;
            }
            // Example: with two additional spines, index 3 tests 2 > 1 and falls back to
            // HeroSpine; index 2 returns AdditionalSpines[1].
            if(CurrentSpineIndex - 1 > anim.AdditionalSpines.Count - 1)
            {
                return anim.HeroSpine;
            }
            return anim.AdditionalSpines[CurrentSpineIndex - 1];
        }

    }

    public string SkinByRarity
    {
        get { return HeroSkinByRarity != null ? HeroSkinByRarity.SkinName : GameDefine.DEFAULT_SKIN_NAME; }
    }

    public override MasterHeroSkin HeroSkinByRarity
    {
        get
        {
            // Takes the stat row matching this hero's rarity and uses its first skin id; null when
            // there is no row, the row has no skins, or that id has no master record.
            MasterHeroStatBase statBase = MasterHero.HeroStats.FirstOrDefault(x => x.Rarity == Rarity);
            if (statBase != null)
            {
                MasterHeroStat stat = (MasterHeroStat)statBase;
                if (stat.Skins.Count > 0)
                {
                    MasterHeroSkin masterHeroSkin = DataService<long, MasterData>.Instance.Get<MasterHeroSkin>(stat.Skins.FirstOrDefault());
                    if (masterHeroSkin != null)
                    {
                        return masterHeroSkin;
                    }
                }
            }
            return null;
        }
    }

	/// <summary>
	/// Starts from the unlocked rarity skins, then adds master custom skins that HeroService
	/// reports as owned; on a shared id the rarity entry is kept.
	/// </summary>
	public Dictionary<long, MasterHeroSkin> AllSkins
    {
        get
        {
            Dictionary<long, MasterHeroSkin> allSkins = new Dictionary<long, MasterHeroSkin>();
            foreach (KeyValuePair<long, MasterHeroSkin> item in UnlockRaritySkins)
            {
                allSkins.Add(item.Key, item.Value);
            }
            if (MasterHero != null)
            {
                for (int i = 0; i < MasterHero.MasterHeroSkins.Count; i++)
                {
                    MasterHeroSkin masterHeroSkin = MasterHero.MasterHeroSkins[i];
                    if (masterHeroSkin != null)
                    {
						if(Service<HeroService>.Instance.OwnCustomSkin(masterHeroSkin.Id) == true)
						{
                        	if (!allSkins.ContainsKey(masterHeroSkin.Id))
                        	{
                            	allSkins.Add(masterHeroSkin.Id, masterHeroSkin);
                        	}
						}
                    }
                }
            }
            return allSkins;
        }
    }

    /// <summary>
    /// Uses the hero's own HeroSkins when there are any, skipping null entries, id 0, repeated ids
    /// and ids without a master record. Otherwise every stat row whose rarity is at or below the
    /// hero's contributes its skins, visiting rows in ascending rarity; for example a rarity 3 hero
    /// collects rows 1, 2 and 3.
    /// </summary>
    public Dictionary<long, MasterHeroSkin> UnlockRaritySkins
    {
        get
        {
            Dictionary<long, MasterHeroSkin> dictSkin = new Dictionary<long, MasterHeroSkin>();
            if (HeroSkins != null && HeroSkins.Count > 0)
            {
                for (int index = 0; index < HeroSkins.Count; index++)
                {
                    HeroSkin skin = HeroSkins[index];
                    if (skin != null && skin.MasterHeroSkinId != 0 && !dictSkin.ContainsKey(skin.MasterHeroSkinId))
                    {
                        MasterHeroSkin masterSkin = DataService<long, MasterData>.Instance.Get<MasterHeroSkin>(skin.MasterHeroSkinId);
                        if (masterSkin != null)
                        {
                            dictSkin.Add(skin.MasterHeroSkinId, masterSkin);
                        }
                    }
                }
            }
            else
            {
                List<MasterHeroStatBase> sortedStats = MasterHero.HeroStats.OrderBy(x => Extensions.ToInt(x.Rarity)).ToList();
                for (int i = 0, count = sortedStats.Count; i < count; i++)
                {
                    MasterHeroStat stat = (MasterHeroStat) sortedStats[i];
                    if (Extensions.ToInt(Rarity) >= Extensions.ToInt(stat.Rarity))
                    {
                        for (int j = 0, jcount = stat.Skins.Count; j < jcount; j++)
                        {
                            long skinId = stat.Skins[j];
                            MasterHeroSkin masterSkin = DataService<long, MasterData>.Instance.Get<MasterHeroSkin>(skinId);
                            if (masterSkin != null && !dictSkin.ContainsKey(skinId))
                            {
                                dictSkin.Add(skinId, masterSkin);
                            }
                        }
                    }
                }
            }
            return dictSkin;
        }
    }

    /// <summary>
    /// Same as UnlockRaritySkins, except the fallback branch takes skins from every stat row,
    /// whatever the hero's rarity.
    /// </summary>
    public Dictionary<long, MasterHeroSkin> RaritySkinsAllWithOutUnlock
    {
        get
        {
            Dictionary<long, MasterHeroSkin> dictSkin = new Dictionary<long, MasterHeroSkin>();
            if (HeroSkins != null && HeroSkins.Count > 0)
            {
                for (int index = 0; index < HeroSkins.Count; index++)
                {
                    HeroSkin skin = HeroSkins[index];
                    if (skin != null && skin.MasterHeroSkinId != 0 && !dictSkin.ContainsKey(skin.MasterHeroSkinId))
                    {
                        MasterHeroSkin masterSkin = DataService<long, MasterData>.Instance.Get<MasterHeroSkin>(skin.MasterHeroSkinId);
                        if (masterSkin != null)
                        {
                            dictSkin.Add(skin.MasterHeroSkinId, masterSkin);
                        }
                    }
                }
            }
            else
            {
                List<MasterHeroStatBase> sortedStats = MasterHero.HeroStats.OrderBy(x => Extensions.ToInt(x.Rarity)).ToList();
                for (int i = 0, count = sortedStats.Count; i < count; i++)
                {
                    MasterHeroStat stat = (MasterHeroStat) sortedStats[i];
                    for (int j = 0, jcount = stat.Skins.Count; j < jcount; j++)
                    {
                        long skinId = stat.Skins[j];
                        MasterHeroSkin masterSkin = DataService<long, MasterData>.Instance.Get<MasterHeroSkin>(skinId);
                        if (masterSkin != null && !dictSkin.ContainsKey(skinId))
                        {
                            dictSkin.Add(skinId, masterSkin);
                        }
                    }
                }
            }
            return dictSkin;
        }
    }

    /// <summary>
    /// Only the first stat row whose rarity equals the hero's is used, with List.Contains dropping
    /// repeats; an empty list is cached when no row matches.
    /// </summary>
    public List<MasterHeroSkin> SkinsByRarity
    {
        get
        {
            if (_skinsByRarity == null)
            {
                _skinsByRarity = new List<MasterHeroSkin>();
                for (int i = 0; i < MasterHero.HeroStats.Count; i++)
                {
                    MasterHeroStat stat = (MasterHeroStat)MasterHero.HeroStats[i];
                    if (Extensions.ToInt(Rarity) == Extensions.ToInt(stat.Rarity))
                    {
                        for (int j = 0, jcount = stat.Skins.Count; j < jcount; j++)
                        {
                            long skinId = stat.Skins[j];
                            MasterHeroSkin skin = DataService<long, MasterData>.Instance.Get<MasterHeroSkin>(skinId);
                            if (skin != null && !_skinsByRarity.Contains(skin))
                            {
                                _skinsByRarity.Add(skin);
                            }
                        }
                        // Stops after the first matching row, so later rows with the same rarity
                        // are ignored.
                        break;
                    }
                }
            }
            return _skinsByRarity;
        }
    }

    /// <summary>
    /// Priority is the custom icon override, then the current skin's icon, then the master icon.
    /// </summary>
    public override long HeroIcon
    {
        get
        {
            if(customIconShowId != -1)
            {
                return customIconShowId;
            }
            if (CurrentHeroSkin != null)
            {
                return CurrentHeroSkin.HeroIcon;
            }
            return Master.MasterHeroIcon;
        }
    }

    /// <summary>
    /// Returns 0 when the threshold is 0 or Level has reached MaxLevel, and clamps negatives to 0;
    /// for example a threshold of 500 with Exp 320 gives 180.
    /// </summary>
    public long RemainExpForNextLevel
    {
        get
        {
            long currentExp = 0;
            if (CurrentExpLevel > 0 && Level < MaxLevel)
            {
                currentExp = CurrentExpLevel - Exp;
            }
            return currentExp > 0 ? currentExp : 0;
        }
    }

    /// <summary>
    /// Reads ExpNormalNextLevel at row lv and column rarity minus one, so rarity must convert to 1
    /// or more. Special heroes multiply by SpecialFactor, raised to at least 1 so they never need
    /// less; for example 1000 × 1.5 gives 1500, and the long cast drops any fraction.
    /// </summary>
    public long GetCurrentExpLevel(int lv)
    {
        float specialFactor = 1;
        if (MasterHero.IsSpecial)
        {
            specialFactor = Service<MasterHeroStrengthenService>.Instance.MasterHeroStrengthen.SpecialFactor < 1 ? 1 : Service<MasterHeroStrengthenService>.Instance.MasterHeroStrengthen.SpecialFactor;
        }
        return (long)(Service<MasterHeroStrengthenService>.Instance.ExpNormalNextLevel[lv, Extensions.ToInt(Rarity) - 1] * specialFactor);
    }
    /// <summary>
    /// Same calculation as GetCurrentExpLevel with the hero's own Level.
    /// </summary>
    public long CurrentExpLevel
    {
        get
        {
            float specialFactor = 1;
            if (MasterHero.IsSpecial)
            {
                specialFactor = Service<MasterHeroStrengthenService>.Instance.MasterHeroStrengthen.SpecialFactor < 1 ? 1 : Service<MasterHeroStrengthenService>.Instance.MasterHeroStrengthen.SpecialFactor;
            }
            return (long)(Service<MasterHeroStrengthenService>.Instance.ExpNormalNextLevel[Level, Extensions.ToInt(Rarity) - 1] * specialFactor);
        }
    }

    public int LevelUpCost
    {
        get
        {
            // Rarity 1 reads index 0 of the cost table.
            return Service<MasterHeroStrengthenService>.Instance.LevelUpCost[(Extensions.ToInt(Rarity)) - 1];
        }
    }

    /// <summary>
    /// A MinExp of 0 in the stat row means the service's per-rarity default is used; if the service
    /// returns null the result is still 0.
    /// </summary>
    public long MaterialEXPInit
    {
        get
        {
            if (HeroAttr.MinExp == 0)
            {
                HeroLevelExpReceivce expReceive = Service<MasterHeroStrengthenService>.Instance.InitHeroExpForMaterial(Rarity);
                if (expReceive != null)
                {
                    return expReceive.InitExp;
                }
            }
            return HeroAttr.MinExp;
        }
    }

    /// <summary>
    /// Same fallback as MaterialEXPInit, using MaxExp.
    /// </summary>
    public long MaterialEXPMax
    {
        get
        {
            if (HeroAttr.MaxExp == 0)
            {
                HeroLevelExpReceivce expReceive = Service<MasterHeroStrengthenService>.Instance.InitHeroExpForMaterial(Rarity);
                if (expReceive != null)
                {
                    return expReceive.MaxExp;
                }
            }
            return HeroAttr.MaxExp;
        }
    }

    public long MaterialEXPNormal
    {
        get
        {
            // Linear over 29 steps: level 1 gives Init and level 30 gives Max. For example Init
            // 100 and Max 390 at level 11: 10 × 290 / 29 = 100, giving 200. Mathf.RoundToInt sends
            // exact halves to the even integer.
            return Mathf.RoundToInt((Level - 1) * (MaterialEXPMax - MaterialEXPInit) / 29f) + MaterialEXPInit;
        }
    }

	/// <summary>
	/// Same formula as MaterialEXPNormal for an arbitrary level.
	/// </summary>
	public long MaterialEXPNormalAt(int lv)
	{
		return Mathf.RoundToInt((lv - 1) * (MaterialEXPMax - MaterialEXPInit) / 29f) + MaterialEXPInit;
	}

    public long MaterialEXPOverlimit
    {
        get
        {
            // With no overlimit factor, levels above the normal cap read the service table at row
            // Level minus cap minus one, so the first level above the cap reads row 0.
            if (HeroAttr.OverLimitFactorExp == 0 && Level > GameDefine.MAX_LEVEL_NORMAL)
            {
                return Service<MasterHeroStrengthenService>.Instance.MaterialEXPOverlimit[Level - GameDefine.MAX_LEVEL_NORMAL - 1, (Extensions.ToInt(Rarity)) - 1];
            }
            // This branch covers every level at or below the cap, whatever the factor.
            if (Level <= GameDefine.MAX_LEVEL_NORMAL)
            {
                return MaterialEXPNormal;
            }
			// Adds the factor once per level above the cap to the value at the cap; for example a
			// factor of 20 three levels above gives 60 plus MaterialEXPNormalAt(cap).
			return (Level - GameDefine.MAX_LEVEL_NORMAL) * HeroAttr.OverLimitFactorExp + MaterialEXPNormalAt(GameDefine.MAX_LEVEL_NORMAL);
        }
    }

    public int OverlimitCost
    {
        get
        {
            // Once MaxLevel reaches the overlimit cap there is no further step, so the cost is 0.
            if (MaxLevel == GameDefine.MAX_LEVEL_OVERLIMIT)
            {
                return 0;
            }
            // Step index from the cap: with MaxLevel at normal cap N it is 2/2 − 1 = 0, and at N +
            // 2 it is 1, so consecutive indices are two MaxLevel values apart.
            int level = (MaxLevel + 2 - GameDefine.MAX_LEVEL_NORMAL)/2 - 1;
            return Service<MasterHeroStrengthenService>.Instance.OverlimitCost(Rarity, level);
        }
    }

    /// <summary>
    /// Uses the same step index as OverlimitCost, but for the rarity passed in; null once MaxLevel
    /// is at the overlimit cap.
    /// </summary>
    public MasterMaterialPattern GetOverlimitPattern(RarityType rarity)
    {
        if (MaxLevel == GameDefine.MAX_LEVEL_OVERLIMIT)
        {
            return null;
        }
        int countMax = (MaxLevel + 2 - GameDefine.MAX_LEVEL_NORMAL) / 2 - 1;
        return Service<MasterHeroStrengthenService>.Instance.OverlimitRequireds(rarity, countMax);
    }

    public UserHero UserHeroClone
    {
        get
        {
            // The copy holds exactly what GetDict writes and ParseDict reads back.
            UserHero userHero = new UserHero(); ;
            Dictionary<string, object> dictAvatar = GetDict();
            userHero.ParseDict(dictAvatar);
            return userHero;
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Scales value by (Level − 1) / (cap − 1): level 1 adds 0 and the normal cap adds all of it.
    /// Math.Round sends exact halves to the even integer.
    /// </summary>
    private int InitFormulaNormal(int value)
    {
        return (int)Math.Round((Level - 1) * value / (GameDefine.MAX_LEVEL_NORMAL - 1f), 0);
    }

    /// <summary>
    /// Scales value by how far Level is between the normal cap (0) and the overlimit cap (full
    /// value).
    /// </summary>
    private int InitFormulaOverlimit(int value)
    {
        return (int)Math.Round((Level - GameDefine.MAX_LEVEL_NORMAL) * value / (float)(GameDefine.MAX_LEVEL_OVERLIMIT - GameDefine.MAX_LEVEL_NORMAL), 0);
    }

    /// <summary>
    /// At or below the normal cap stats move from Min to Max, and above it from Max to
    /// OverLimitMax; for example MinHp 100 and MaxHp 1000 give 100 at level 1. Magic and physical
    /// attack share the Atk range, so they come out equal, and the rate stats are copied from
    /// master without scaling.
    /// </summary>
    public override void ResetValue()
    {
        if (Level <= GameDefine.MAX_LEVEL_NORMAL)
        {
            _defence = InitFormulaNormal(HeroAttr.MaxDef - HeroAttr.MinDef) + HeroAttr.MinDef;
            _magicAttack = InitFormulaNormal(HeroAttr.MaxAtk - HeroAttr.MinAtk) + HeroAttr.MinAtk;
            _physicAttack = InitFormulaNormal(HeroAttr.MaxAtk - HeroAttr.MinAtk) + HeroAttr.MinAtk;
            _heathPoint = InitFormulaNormal(HeroAttr.MaxHp - HeroAttr.MinHp) + HeroAttr.MinHp;
        }
        else
        {
            _defence = InitFormulaOverlimit(HeroAttr.OverLimitMaxDef - HeroAttr.MaxDef) + HeroAttr.MaxDef;
            _magicAttack = InitFormulaOverlimit(HeroAttr.OverLimitMaxAtk - HeroAttr.MaxAtk) + HeroAttr.MaxAtk;
            _physicAttack = InitFormulaOverlimit(HeroAttr.OverLimitMaxAtk - HeroAttr.MaxAtk) + HeroAttr.MaxAtk;
            _heathPoint = InitFormulaOverlimit(HeroAttr.OverLimitMaxHp - HeroAttr.MaxHp) + HeroAttr.MaxHp;
        }
        _speed = HeroBaseAttr.Speed;
        _counterPercent = HeroBaseAttr.CounterRate;
        _critPercent = HeroBaseAttr.CriticalRate;
        _lethalPercent = HeroBaseAttr.LethalRate;
        _blockPercent = HeroBaseAttr.BlockRate;
    }

    #endregion

    #region Properties

    public bool IsLeader
    {
        get
        {
            // The leader is the hero whose Id matches LeaderId in the user info.
            return Service<UserInfoService>.Instance.UserInfo.LeaderId == Id;
        }
    }

    public bool IsInDeck
    {
        get
        {
            return Service<UserDeckService>.Instance.IsUserHeroInDeck(this);
        }
    }

    public bool IsGoldOnly
    {
        get
        {
            // Gold-only and topaz-only exclude each other; both are false when both prices are set
            // or both are 0.
            return (HeroAttr.Price > 0 && HeroAttr.Topaz == 0);
        }
    }

    public bool IsTopazOnly
    {
        get
        {
            return (HeroAttr.Topaz > 0 && HeroAttr.Price == 0);
        }
    }

    public bool IsMaxLevelNormal
    {
        get { return Level >= GameDefine.MAX_LEVEL_NORMAL; }
    }

    public bool IsMaxLevelOverlimit
    {
        get { return Level >= GameDefine.MAX_LEVEL_OVERLIMIT; }
    }

    public bool IsOverlimit
    {
        get
        {
            return MaxLevel > GameDefine.MAX_LEVEL_NORMAL;
        }
    }

    public bool CanStrengthen
    {
        get
        {
            // The first clause fails only when Level has reached both caps, so in practice Level <
            // MaxLevel decides.
            return (IsMaxLevelOverlimit == false || IsMaxLevelNormal == false) && (Level < MaxLevel);
        }
    }

    public bool CanOverlimit
    {
        get
        {
            // Only max-rarity heroes sitting exactly at their current cap, with that cap below the
            // overlimit cap, can raise it.
            return (MaxLevel < GameDefine.MAX_LEVEL_OVERLIMIT) && IsMaxRarity && (Level == MaxLevel);
        }
    }

    public bool CanRankUp
    {
        get
        {
            // Rank-up needs the normal level cap reached and rarity not yet at the maximum.
            return IsMaxLevelNormal && IsMaxRarity == false;
        }
    }

    /// <summary>
    /// A hero built by the constructor has four locked slots of unknown type, so the test passes
    /// for rarity Six until that count drops to two.
    /// </summary>
    public bool CanExpandEquip
    {
        get
        {
            int countNormalEquip = HeroEquips.Count(x => x.Type == (int)EquipInHeroType.Lock && x.TypeEquip == EquipSlotType.Unknown);
            // Only rarity Six can expand, and only with more than two locked equip slots among the
            // unassigned slots.
            return Rarity == RarityType.Six && countNormalEquip > 2;
        }
    }

    /// <summary>
    /// Matches animation names case-insensitively via ToLower and returns the sound id of the first
    /// SoundEffect event found. An animation with a matching name but no such event lets the search
    /// go on to later animations; 0 means nothing was found.
    /// </summary>
    public long GetSoundEffectFromAnimationName(string name)
    {
        foreach (MasterAnimation animation in HeroAttr.MasterAnimator.MasterAnimations)
        {
            if (animation.Name.ToLower().Equals(name.ToLower()))
            {
                foreach (MasterAnimationEvent eventAni in animation.AllEvents)
                {
                    if (eventAni.Type == MasterEventType.SoundEffect)
                    {
                        return eventAni.SoundId;
                    }
                }
            }
        }
        return 0;
    }

    public UserHeroSkin CurrentUserHeroSkin
    {
        get
        {
            // Searches every user skin record by master skin id alone, not by hero, and returns
            // the first match or null.
            List<UserHeroSkin> listUserHeroSkin = DataService<long, UserData>.Instance.GetAll<UserHeroSkin>();
            if (listUserHeroSkin.Count > 0)
            {
                return listUserHeroSkin.FirstOrDefault(x => x.MasterHeroSkinId == CurrentSkinId);
            }
            return null;
        }
    }

    public UserHeroSkin CurrentUserHeroSkinParamUsed
    {
        get
        {
            // Returns the user's record for usingSkinStatsId. If there is none but the id is among
            // UnlockRaritySkins, a new record is built here, not taken from the store, holding
            // only MasterHeroId and MasterHeroSkinId; otherwise the result is null.
            List<UserHeroSkin> listUserHeroSkin = DataService<long, UserData>.Instance.GetAll<UserHeroSkin>();
            if (listUserHeroSkin.Count > 0)
            {
                var item = listUserHeroSkin.FirstOrDefault(x => x.MasterHeroSkinId == usingSkinStatsId);
                if(item == null && UnlockRaritySkins.ContainsKey(usingSkinStatsId))
                {
                    return new UserHeroSkin(){ MasterHeroId = MasterHero.Id, MasterHeroSkinId = usingSkinStatsId };
                }
                return item;
            }
            if (UnlockRaritySkins.ContainsKey(usingSkinStatsId))
            {
                return new UserHeroSkin(){ MasterHeroId = MasterHero.Id, MasterHeroSkinId = usingSkinStatsId };
            }
            return null;
        }
    }
    #endregion
}
