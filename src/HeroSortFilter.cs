/*
 * Resets and copies the sort and filter settings for a hero list, on top of the stored properties
 * of HeroSortFilterBase. OnInit calls ResetSortFilter and then OnResetCondition. Between them they
 * restore the default sort order, refill the type and rarity lists with every enum value, clear
 * the flags and ids, and drop any custom checker. Clone returns a copy with new lists and copied
 * scalar settings.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;
/// <summary>
/// Class HeroSortFilter.
/// </summary>
public class HeroSortFilter : HeroSortFilterBase
{
    /// <summary>
    /// TypeFilter, ExceptFilter and RarityFilter must be non-null, since ToList is called on each.
    /// The copies are new lists, so changing one filter's list leaves the other's alone.
    /// CustomChecker holds the same delegate value, but delegates are immutable, so a later += on
    /// either object does not reach the other.
    /// </summary>
    public HeroSortFilter Clone()
    {
        return new HeroSortFilter()
        {
            IsMaxLevelNormal = IsMaxLevelNormal,
            IsMaxLevelOverlimit = IsMaxLevelOverlimit,
            IsMaxRarity = IsMaxRarity,
            IsOverlimit = IsOverlimit,
            CanLevelUp = CanLevelUp,
            CanOverlimit = CanOverlimit,
            CanRankUp = CanRankUp,
            CanExpandEquip = CanExpandEquip,
            HasEquip = HasEquip,
            IsHideInDeck = IsHideInDeck,
            ExceptHeroId = ExceptHeroId,
            ExpectMasterHeroId = ExpectMasterHeroId,
            RecommendMasterId = RecommendMasterId,
            IsFilterGoldHero = IsFilterGoldHero,
            IsHideLockHero = IsHideLockHero,
			IsHideLeader = IsHideLeader,
            CustomChecker = CustomChecker,
            ExceptFilter = ExceptFilter.ToList(),
            TypeFilter = TypeFilter.ToList(),
            SortType = SortType,
            SortDirection = SortDirection,
            RarityFilter = RarityFilter.ToList(),
        };
    }

    public void OnInit()
    {
        ResetSortFilter();
        OnResetCondition();
    }

    public void ResetSortFilter()
    {
        // These are the defaults that OnInit and the sell tutorial return to: sort by attribute,
        // highest first.
        SortType = HeroSortType.Attribute;
        SortDirection = global::SortDirection.Descending;
        OnResetHeroType();
    }

    public void OnResetRarityFilter()
    {
        // An existing list is reused rather than replaced, so anything holding the same list
        // reference sees the refill.
        if (RarityFilter == null)
        {
            RarityFilter = new List<RarityType>();
        }
        else
        {
            RarityFilter.Clear();
        }
        var values = System.Enum.GetValues(typeof(RarityType));
        for (int i = 0, imax = values.Length; i < imax; i++)
        {
            // Each boxed enum value is unboxed as int and cast back. The list ends with one entry
            // per RarityType member, in the order Enum.GetValues returns them.
            RarityFilter.Add((RarityType)((int)values.GetValue(i)));
        }
    }
    /// <summary>
    /// Resets the hero type filter to all hero types.
    /// </summary>
    public void OnResetHeroType()
    {
        if (TypeFilter == null)
        {
            TypeFilter = new List<HeroType>();
        }
        else
        {
            TypeFilter.Clear();
        }
        
        var values = Enum.GetValues(typeof(HeroType));
        foreach (HeroType i in values)
        {        
            TypeFilter.Add(i);
        }
    }
    /// <summary>
    /// Resets all filter conditions.
    /// </summary>
    public void OnResetCondition()
    {
        IsMaxLevelNormal = false;
        IsMaxLevelOverlimit = false;
        IsMaxRarity = false;
        IsOverlimit = false;
        CanLevelUp = false;
        CanOverlimit = false;
        CanRankUp = false;
        HasEquip = false;
        CanExpandEquip = false;
        IsHideInDeck = false;
        ExceptHeroId = string.Empty;
        ExpectMasterHeroId = string.Empty;
        RecommendMasterId = string.Empty;
        IsFilterGoldHero = false;
        IsHideLockHero = false;
        IsHideLeader = false;
        // Setting the checker to null matters to callers that attach one with += right after. The
        // result then holds only their new lambda, not a stack of earlier ones.
        CustomChecker = null;
        ExceptFilter = new List<long>();
        OnResetRarityFilter();
    }

}
