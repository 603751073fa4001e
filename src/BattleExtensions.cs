/*
 * Provides LINQ-style filtering and searching over Lists and ModelCollections of battle types,
 * each written as an index loop over Count and the indexer. The Where overloads copy matching
 * items, in source order, into a newly allocated List. The FirstOrDefault overloads return the
 * first match or null, and Any and All stop at the first item that decides the answer. None of the
 * methods keeps state between calls, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using Core.MVVM;
using UnityEngine;

/// <summary>
/// Each method takes the collection as its extended parameter and the predicate second. A null
/// source throws NullReferenceException when Count is read, while a null predicate throws only once
/// there is an item to test.
/// </summary>
public static class BattleExtensions
{
    /// <summary>
    /// The result is a fresh list, so callers can change it without touching source, and it is
    /// empty, never null, when nothing matches. Example: items a, b, c with the predicate true for
    /// a and c give a new list holding a then c.
    /// </summary>
    public static List<BuffBattle> Where(this List<BuffBattle> source, Func<BuffBattle, bool> func)
    {
        var data = new List<BuffBattle>();
        // Count is re-read on each pass and indexing does not detect changes, so a predicate that
        // adds or removes items shifts which items get tested.
        for (int i = 0; i < source.Count; i++)
        {
            var o = source[i];
            // The predicate runs once per item in index order, so any side effects it has happen
            // in that order.
            if (func(o))
            {
                data.Add(o);
            }
        }
        return data;
    }

    /// <summary>
    /// The lowest-index match wins when several match; an empty list or no match yields null, so
    /// callers must check for null.
    /// </summary>
    public static BuffBattle FirstOrDefault(this List<BuffBattle> source, Func<BuffBattle, bool> func)
    {
        for (int i = 0; i < source.Count; i++)
        {
            var o = source[i];
            if (func(o))
            {
                return o;
            }
        }
        return null;
    }

    /// <summary>
    /// An empty list gives false.
    /// </summary>
    public static bool Any(this List<BuffBattle> source, Func<BuffBattle, bool> func)
    {
        for (int i = 0; i < source.Count; i++)
        {
            var o = source[i];
            if (func(o))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// An empty list gives true because no item is there to reject, so pair this with a Count check
    /// if an empty list must fail.
    /// </summary>
    public static bool All(this List<BuffBattle> source, Func<BuffBattle, bool> func)
    {
        for (int i = 0; i < source.Count; i++)
        {
            var o = source[i];
            if (!func(o))
            {
                return false;
            }
        }
        return true;
    }
    public static List<BuffEffectBattle> Where(this List<BuffEffectBattle> source, Func<BuffEffectBattle, bool> func)
    {
        var data = new List<BuffEffectBattle>();
        for (int i = 0; i < source.Count; i++)
        {
            var o = source[i];
            if (func(o))
            {
                data.Add(o);
            }
        }
        return data;
    }
    /// <summary>
    /// Only Count and the indexer of the ModelCollection are used, and the returned List is a
    /// separate object that later adds to or removes from source do not change.
    /// </summary>
    public static List<HeroBattleViewModel> Where(this ModelCollection<HeroBattleViewModel> source, Func<HeroBattleViewModel, bool> func)
    {
        var data = new List<HeroBattleViewModel>();
        for (int i = 0; i < source.Count; i++)
        {
            var o = source[i];
            if (func(o))
            {
                data.Add(o);
            }
        }
        return data;
    }
    public static List<HeroBattleViewModel> Where(this List<HeroBattleViewModel> source, Func<HeroBattleViewModel, bool> func)
    {
        var data = new List<HeroBattleViewModel>();
        for (int i = 0; i < source.Count; i++)
        {
            var o = source[i];
            if (func(o))
            {
                data.Add(o);
            }
        }
        return data;
    }
    public static List<TeamBattlePlayerViewModel> Where(this List<TeamBattlePlayerViewModel> source, Func<TeamBattlePlayerViewModel, bool> func)
    {
        var data = new List<TeamBattlePlayerViewModel>();
        for (int i = 0; i < source.Count; i++)
        {
            var o = source[i];
            if (func(o))
            {
                data.Add(o);
            }
        }
        return data;
    }

    public static List<SkillOutputData> Where(this List<SkillOutputData> source, Func<SkillOutputData, bool> func)
    {
        var data = new List<SkillOutputData>();
        for (int i = 0; i < source.Count; i++)
        {
            var o = source[i];
            if (func(o))
            {
                data.Add(o);
            }
        }
        return data;
    }

 
    public static MasterSkillActive FirstOrDefault(this List<MasterSkillActive> source,
        Func<MasterSkillActive, bool> func)
    {
        for (int i = 0; i < source.Count; i++)
        {
            var o = source[i];
            if (func(o))
            {
                return o;
            }
        }
        return null;
    }


    public static SkillBattleIconManagerViewModel FirstOrDefault(this ModelCollection<SkillBattleIconManagerViewModel> source,
        Func<SkillBattleIconManagerViewModel, bool> func)
    {
        for (int i = 0; i < source.Count; i++)
        {
            var o = source[i];
            if (func(o))
            {
                return o;
            }
        }
        return null;
    }
    /// <summary>
    /// This stops testing as soon as one projectile fails the predicate, and it returns true when
    /// the collection is empty.
    /// </summary>
    public static bool All(this ModelCollection<ProjectileBattleViewModel> source,
        Func<ProjectileBattleViewModel, bool> func)
    {
        for (int i = 0; i < source.Count; i++)
        {
            var o = source[i];
            if (!func(o))
            {
                return false;
            }
        }
        return true;
    }
    public static List<MasterAnimation> Where(this List<MasterAnimation> source, Func<MasterAnimation, bool> func)
    {
        var data = new List<MasterAnimation>();
        for (int i = 0; i < source.Count; i++)
        {
            var o = source[i];
            if (func(o))
            {
                data.Add(o);
            }
        }
        return data;
    }
     
    /// <summary>
    /// On the same list this returns the first element that Where would return, or null where Where
    /// would return an empty list.
    /// </summary>
    public static MasterAnimation FirstOrDefault(
        this List<MasterAnimation> source,
        Func<MasterAnimation, bool> func)
    {
        for (int i = 0; i < source.Count; i++)
        {
            var o = source[i];
            if (func(o))
            {
                return o;
            }
        }
        return null;
    }
    public static HeroBattleAnimation FirstOrDefault(
        this List<HeroBattleAnimation> source,
        Func<HeroBattleAnimation, bool> func)
    {
        for (int i = 0; i < source.Count; i++)
        {
            var o = source[i];
            if (func(o))
            {
                return o;
            }
        }
        return null;
    }
    public static FormationPosition FirstOrDefault(this List<FormationPosition> source,
        Func<FormationPosition, bool> func)
    {
        for (int i = 0; i < source.Count; i++)
        {
            var o = source[i];
            if (func(o))
            {
                return o;
            }
        }
        return null;
    }
 
    public static MasterFormation FirstOrDefault(this List<MasterFormation> source,
        Func<MasterFormation, bool> func)
    {
        for (int i = 0; i < source.Count; i++)
        {
            var o = source[i];
            if (func(o))
            {
                return o;
            }
        }
        return null;
    }
    
    public static EffectBattle FirstOrDefault(this List<EffectBattle> source,
        Func<EffectBattle, bool> func)
    {
        for (int i = 0; i < source.Count; i++)
        {
            var o = source[i];
            if (func(o))
            {
                return o;
            }
        }
        return null;
    }
   
    public static List<StackHeroIcon> Where(this List<StackHeroIcon> source, Func<StackHeroIcon, bool> func)
    {
        var data = new List<StackHeroIcon>();
        for (int i = 0; i < source.Count; i++)
        {
            var o = source[i];
            if (func(o))
            {
                data.Add(o);
            }
        }
        return data;
    }
    public static StackHeroIcon FirstOrDefault(this List<StackHeroIcon> source, Func<StackHeroIcon, bool> func)
    {
        for (int i = 0; i < source.Count; i++)
        {
            var o = source[i];
            if (func(o))
            {
                return o;
            }
        }
        return null;
    }

    
    public static Operation FirstOrDefault(this List<Operation> source, Func<Operation, bool> func)
    {
        for (int i = 0; i < source.Count; i++)
        {
            var o = source[i];
            if (func(o))
            {
                return o;
            }
        }
        return null;
    }
    /// <summary>
    /// As in every FirstOrDefault overload here, null means no match, so a null element the
    /// predicate accepts cannot be told apart from a miss.
    /// </summary>
    public static HeroWaiting FirstOrDefault(this List<HeroWaiting> source, Func<HeroWaiting, bool> func)
    {
        for (int i = 0; i < source.Count; i++)
        {
            var o = source[i];
            if (func(o))
            {
                return o;
            }
        }
        return null;
    }

}
