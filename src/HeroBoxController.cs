/*
 * Drives a hero list box: it fills icon entries, filters and sorts them, and toggles their enabled
 * state. A load either reads every owned hero from the data service or copies the view model's
 * CustomHeroList, with IsUseCustomList recording which. The result goes into a working list and a
 * matching All list. A refresh rebuilds the working list from the All list by applying the filter,
 * splitting out experience-material and sell-material heroes, sorting each group and joining them
 * in the order BoxSortType asks for. Filter edits made in a popup only take effect after a
 * refresh, and the static helpers check a selection for locked or leader heroes before an action.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class HeroBoxController : HeroBoxControllerBase
{
    public override void InitializeHeroBox(HeroBoxViewModel viewModel)
    {
        base.InitializeHeroBox(viewModel);

        // OnInitSort runs before the slot total is read, so a box starts with its initial sort
        // state as soon as it is created.
        viewModel.EmptyDescription = Localize.Get("HeroBox_Empty");
        viewModel.OnInitSort();

        // ExpandSlotType.Hero reads the hero slot total and any other value reads the material
        // slot total; the same choice is repeated after a load, after a refresh and after an
        // expansion so MaxHeroBoxSlot follows the current type.
        int totalSlot = viewModel.CurrentExpandSlotType == ExpandSlotType.Hero
            ? Service<UserInfoService>.Instance.UserInfo.TotalHeroSlot
            : Service<UserInfoService>.Instance.UserInfo.TotalHeroMaterialSlot;
        viewModel.MaxHeroBoxSlot = totalSlot;
    }

     /// <summary>
     /// Wraps each entry of CustomHeroList in a new HeroIconData, adding it to both HeroCustomList
     /// and AllHeroCustomList. Both lists are cleared first, so a reload replaces their contents
     /// rather than appending to them.
     /// </summary>
     protected IEnumerator LoadHeroFromListAsync(HeroBoxViewModel viewModel)
    {
        var userHeroes = viewModel.CustomHeroList;
        viewModel.HeroCustomList.Clear();
        viewModel.AllHeroCustomList.Clear();
        for (int i = 0; i < userHeroes.Count; i++)
        {
            var userHero = userHeroes[i];
            var data = new HeroIconData();
            data.DataType = HeroIconDataType.UserHero;
            data.Hero = userHero;
            data.IsAvatar = viewModel.isAvatar;
            // The avatar shop fields are copied only when the box is in avatar mode; otherwise
            // they stay at their defaults.
            if (viewModel.isAvatar)
            {
                data.LimitTimeSell = userHero.LimitTimeSell;
                data.NewInAvatarShop = userHero.NewInAvatarShop;
                data.LimitTimeFromDate = userHero.LimitTimeFromDate;
                data.LimitTimeToDate = userHero.LimitTimeToDate;
            }
            data.IconStatus = HeroIconStatusType.Normal;
            data.Label = string.Empty;
            viewModel.HeroCustomList.Add(data);
            viewModel.AllHeroCustomList.Add(data);
        }
        // Clears avatar mode once the copy is done, so the next load from the list runs in normal
        // mode unless isAvatar is set again first.
        viewModel.isAvatar = false;
        // The coroutine yields two frames before it ends, which is when the subscription made in
        // OnLoadHeroFromList finishes.
        yield return null;
        yield return null;
    }
    
    /// <summary>
    /// Builds icon data for every UserHero held by the data service and puts each item into both
    /// HeroList and AllHeroList; the All list stays unfiltered and serves as the source for later
    /// refreshes.
    /// </summary>
    protected IEnumerator LoadHeroAsync(HeroBoxViewModel viewModel)
    {
        // Cleared before the loop so a reload never keeps a leader from an earlier load; if
        // several heroes were marked leader, the last one in the list would win.
        viewModel.HeroLeaderInBox = null;
        var userHeroes = DataService<long, UserData>.Instance.GetAll<UserHero>();
        viewModel.HeroList.Clear();
        viewModel.AllHeroList.Clear();

        for (int i = 0; i < userHeroes.Count; i++)
        {
            var userHero = userHeroes[i];
            var data = new HeroIconData();
            data.DataType = HeroIconDataType.UserHero;
            data.Hero = userHero;
            data.IsInDeck = userHero.IsInDeck;
            if (userHero.IsLeader)
            {
                viewModel.HeroLeaderInBox = data;
            }

            data.IconStatus = HeroIconStatusType.Normal;
            data.Label = string.Empty;
            // The new badge is shown only when the box allows it; otherwise IsNew is forced to
            // false even for new heroes.
            if (viewModel.IsShowBadgeNew && userHero.IsNew)
            {
                data.IsNew = userHero.IsNew;
            }
            else
            {
                data.IsNew = false;
            }
            viewModel.HeroList.Add(data);
            viewModel.AllHeroList.Add(data);
        }
        yield return null;
        yield return null;
    }

    public override void OnClickHeroInBox(HeroBoxViewModel viewModel, HeroIconViewModel arg)
    {
        base.OnClickHeroInBox(viewModel, arg);
    }

    /// <summary>
    /// Starts a fresh load of owned heroes. Any load still running is disposed first, so two
    /// coroutines cannot fill the same lists at once. The subscription ignores each item, and
    /// ExecuteOnLoadHeroComplete is passed as its second callback.
    /// </summary>
    public override void OnLoadHero(HeroBoxViewModel viewModel)
    {
        base.OnLoadHero(viewModel);
        // Set before the load starts because every later method uses this flag to choose between
        // the custom lists and the owned-hero lists.
        viewModel.IsUseCustomList = false;
        viewModel.DisposableLoadHero?.Dispose();
        viewModel.DisposableLoadHero = Observable.FromCoroutine(() => this.LoadHeroAsync(viewModel))
            .Subscribe((i) => { }, viewModel.ExecuteOnLoadHeroComplete);
    }

    /// <summary>
    /// Does the same as OnLoadHero but fills the list from CustomHeroList, and it sets
    /// IsUseCustomList so later refreshes, filters and enable or disable calls act on the custom
    /// lists.
    /// </summary>
    public override void OnLoadHeroFromList(HeroBoxViewModel viewModel)
    {
        base.OnLoadHeroFromList(viewModel);
        viewModel.IsUseCustomList = true;
        viewModel.DisposableLoadHero?.Dispose();
        viewModel.DisposableLoadHero = Observable.FromCoroutine(() => this.LoadHeroFromListAsync(viewModel))
            .Subscribe((i) => { }, viewModel.ExecuteOnLoadHeroComplete);
    }

    /// <summary>
    /// Drops the finished subscription handle and publishes the count of the active working list;
    /// for example, zero loaded heroes gives IsListEmpty true and NumberOfHero 0.
    /// </summary>
    public override void OnLoadHeroComplete(HeroBoxViewModel viewModel)
    {
        base.OnLoadHeroComplete(viewModel);
        viewModel.DisposableLoadHero = null;
        
        int number = viewModel.IsUseCustomList ? viewModel.HeroCustomList.Count : viewModel.HeroList.Count;
        viewModel.IsListEmpty = number < 1;
        viewModel.NumberOfHero = number;

        int totalSlot = viewModel.CurrentExpandSlotType == ExpandSlotType.Hero
            ? Service<UserInfoService>.Instance.UserInfo.TotalHeroSlot
            : Service<UserInfoService>.Instance.UserInfo.TotalHeroMaterialSlot;
        viewModel.MaxHeroBoxSlot = totalSlot;
    }

    /// <summary>
    /// Returns every icon in the active list to Normal. It updates only the data entries and does
    /// not push the status to the icon view models, unlike the enable and disable methods below.
    /// </summary>
    public override void OnDeselectAllHero(HeroBoxViewModel viewModel)
    {
        base.OnDeselectAllHero(viewModel);

        var list = viewModel.IsUseCustomList ? viewModel.HeroCustomList : viewModel.HeroList;

        foreach (var hero in list.Where(hero => hero.IconStatus != HeroIconStatusType.Normal))
        {
            hero.IconStatus = HeroIconStatusType.Normal;
        }
    }

    /// <summary>
    /// Resets the sort state and then triggers a full reload of owned heroes, so IsUseCustomList
    /// ends up false even if the box showed a custom list before.
    /// </summary>
    public override void OnResetHero(HeroBoxViewModel viewModel)
    {
        base.OnResetHero(viewModel);
        viewModel.OnInitSort();
        viewModel.ExecuteOnLoadHero();
    }

    /// <summary>
    /// Rebuilds the visible list from the unfiltered All list for the active mode. Because of that,
    /// a stricter filter followed by a looser one still brings back heroes that were hidden in
    /// between.
    /// </summary>
    public override void OnRefreshHero(HeroBoxViewModel viewModel)
    {
        base.OnRefreshHero(viewModel);

        var cloneList = viewModel.IsUseCustomList ? viewModel.AllHeroCustomList : viewModel.AllHeroList;
        if (cloneList.Count < 1)
        {
            // An empty source still goes through RefreshComplete, so the empty flag, the count and
            // the completion command are updated in every case.
            RefreshComplete(viewModel, new List<HeroIconData>());
            return;
        }

        var validList = new List<HeroIconData>();
        // Filter validate first
        for (int i = 0; i < cloneList.Count; i++)
        {
            var heroIcon = cloneList[i];
            // The custom list uses a shorter rule set (type, rarity and excluded id only); owned
            // heroes go through the full filter.
            var check = viewModel.IsUseCustomList ? ValidateVisibleForCustom(viewModel, heroIcon) : ValidateVisible(viewModel, heroIcon);
            if (check)
            {
                validList.Add(heroIcon);
            }
            else
            {
                // Icons that fail the filter are not shown, but each one still has
                // CheckCacheDataFromViewModel called on it.
                heroIcon.CheckCacheDataFromViewModel();
            }
        }

        var expList = new List<HeroIconData>();
        var sellList = new List<HeroIconData>();
        if (validList.Count < 1)
        {
            RefreshComplete(viewModel, new List<HeroIconData>());
            return;
        }

        // A custom list that sets IsIgnoreApplySort keeps its filtered input order with no
        // grouping and no sorting.
        if (viewModel.IsUseCustomList && viewModel.IsIgnoreApplySort)
        {
            RefreshComplete(viewModel, validList);
            return;
        }

        // Moves experience-material heroes and sell-material heroes out of validList while walking
        // it in place. The index moves forward only when an item stays; after a removal the next
        // item slides into the same index. Example: [A exp, B other, C sell] goes A to expList
        // leaving [B, C] at index 0, then B stays and the index becomes 1, then C goes to sellList
        // leaving [B], and the index 1 is past the end, so the loop stops with validList [B].
        var first = validList[0];
        var index = 0;
        while (first != null)
        {
            // The experience check comes first, so a hero whose master lists both usages goes into
            // expList.
            if (first.Hero.MasterHero.ContainUsage(HeroUsageType.ForExp))
            {
                expList.Add(first);
                validList.Remove(first);

                if (index > validList.Count -1)
                {
                    break;
                }
                first = validList[index];
            }
            else if (first.Hero.MasterHero.ContainUsage(HeroUsageType.ForSell))
            {
                sellList.Add(first);
                validList.Remove(first);

                if (index > validList.Count -1)
                {
                    break;
                }
                first = validList[index];
            }
            else
            {
                index++;

                if (index > validList.Count -1)
                {
                    break;
                }
                first = validList[index];
            }
        }

        // Apply sort
        if (sellList.Count > 0)
        {
            sellList = this.ApplySort(viewModel, sellList);
        }

        if (expList.Count > 0)
        {
            expList = this.ApplySort(viewModel, expList);
        }
        // What remains in validList after the split holds only heroes that are neither experience
        // nor sell material; ApplySort gives null only when the sort type matches none of its
        // cases, and that empties the result.
        var otherList = this.ApplySort(viewModel, validList);

        if (otherList == null)
        {
            RefreshComplete(viewModel, new List<HeroIconData>());
            return;
        }

        // Add to new list
        var newList = new List<HeroIconData>();
        // LevelUp puts experience material first and sell material last, Sell does the reverse,
        // and any other type puts ordinary heroes first, then experience, then sell.
        if (viewModel.BoxSortType == HeroBoxSortType.LevelUp)
        {
            newList.AddRange(expList);
            newList.AddRange(otherList);
            newList.AddRange(sellList);
        }
        else if (viewModel.BoxSortType == HeroBoxSortType.Sell)
        {
            newList.AddRange(sellList);
            newList.AddRange(otherList);
            newList.AddRange(expList);
        }
        else
        {
            newList.AddRange(otherList);
            newList.AddRange(expList);
            newList.AddRange(sellList);
        }

        RefreshComplete(viewModel, newList);
    }

    /// <summary>
    /// Replaces the working list of the active mode with the given list while the All list stays as
    /// it is. It then publishes the count, empty flag and slot total before firing the
    /// refresh-complete command, so listeners see the final values.
    /// </summary>
    private void RefreshComplete(HeroBoxViewModel viewModel, List<HeroIconData> list)
    {
        if (!viewModel.IsUseCustomList)
        {
            viewModel.HeroList = list;
        }
        else
        {
            viewModel.HeroCustomList = list;
        }
        viewModel.IsListEmpty = list.Count < 1;
        viewModel.NumberOfHero = list.Count;
        int totalSlot = viewModel.CurrentExpandSlotType == ExpandSlotType.Hero
            ? Service<UserInfoService>.Instance.UserInfo.TotalHeroSlot
            : Service<UserInfoService>.Instance.UserInfo.TotalHeroMaterialSlot;
        viewModel.MaxHeroBoxSlot = totalSlot;
        viewModel.ExecuteOnRefreshHeroComplete();
    }

    /// <summary>
    /// Sorts into a new list by the chosen key and breaks ties with fixed secondary keys: master
    /// Type, master Id, then rarity, level or received date. The tie-breaker directions flip
    /// together with the main direction.
    /// </summary>
    private List<HeroIconData> ApplySort(HeroBoxViewModel viewModel, List<HeroIconData> list)
    {
        var newList = new List<HeroIconData>();
        IEnumerable<HeroIconData> sortedList = null;

        // In the Ascending branch every stat key is ordered ascending except ReceivedDate, which
        // is ordered descending with its tie-breakers ascending.
        if (viewModel.SortFilter.SortDirection == SortDirection.Ascending)
        {
            switch (viewModel.SortFilter.SortType)
            {
                    case HeroSortType.Rarity:
                    sortedList = list.OrderBy(hero => hero.Hero.Rarity)
                        .ThenByDescending(hero => hero.Hero.Master.Type)
                        .ThenByDescending(hero => hero.Hero.Master.Id)
                        .ThenBy(hero => hero.Hero.Level)
                        .ThenByDescending(hero => hero.Hero.ReceivedDate);
                        break;
                    case HeroSortType.Level:
                    sortedList = list.OrderBy(hero => hero.Hero.Level)
                        .ThenByDescending(hero => hero.Hero.Master.Type)
                        .ThenByDescending(hero => hero.Hero.Master.Id)
                        .ThenBy(hero => hero.Hero.Rarity)
                        .ThenByDescending(hero => hero.Hero.ReceivedDate);
                        break;
                    case HeroSortType.HP:
                    sortedList = list.OrderBy(hero => hero.Hero.HeathPoint)
                        .ThenByDescending(hero => hero.Hero.Master.Type)
                        .ThenByDescending(hero => hero.Hero.Master.Id)
                        .ThenBy(hero => hero.Hero.Rarity)
                        .ThenBy(hero => hero.Hero.Level)
                        .ThenByDescending(hero => hero.Hero.ReceivedDate);
                        break;
                    case HeroSortType.Speed:
                    sortedList = list.OrderBy(hero => hero.Hero.Speed)
                        .ThenByDescending(hero => hero.Hero.Master.Type)
                        .ThenByDescending(hero => hero.Hero.Master.Id)
                        .ThenBy(hero => hero.Hero.Rarity)
                        .ThenBy(hero => hero.Hero.Level)
                        .ThenByDescending(hero => hero.Hero.ReceivedDate);
                        break;
                    case HeroSortType.Attack:
                    sortedList = list.OrderBy(hero => hero.Hero.PhysicAttack)
                        .ThenByDescending(hero => hero.Hero.Master.Type)
                        .ThenByDescending(hero => hero.Hero.Master.Id)
                        .ThenBy(hero => hero.Hero.Rarity)
                        .ThenBy(hero => hero.Hero.Level)
                        .ThenByDescending(hero => hero.Hero.ReceivedDate);
                        break;
                    case HeroSortType.Defence:
                    sortedList = list.OrderBy(hero => hero.Hero.Defence)
                        .ThenByDescending(hero => hero.Hero.Master.Type)
                        .ThenByDescending(hero => hero.Hero.Master.Id)
                        .ThenBy(hero => hero.Hero.Rarity)
                        .ThenBy(hero => hero.Hero.Level)
                        .ThenByDescending(hero => hero.Hero.ReceivedDate);
                        break;
                    case HeroSortType.ReceivedDate:
                    // Unlike the stat cases, this Ascending case orders ReceivedDate descending
                    // and then Type, Id ascending and rarity, level descending.
                    sortedList = list.OrderByDescending(hero => hero.Hero.ReceivedDate)
                        .ThenBy(hero => hero.Hero.Master.Type)
                        .ThenBy(hero => hero.Hero.Master.Id)
                        .ThenByDescending(hero => hero.Hero.Rarity)
                        .ThenByDescending(hero => hero.Hero.Level);
                        break;
                    case HeroSortType.Attribute:
                    sortedList = list.OrderBy(hero => hero.Hero.Master.Type)
                        .ThenBy(hero => hero.Hero.Master.Id)
                        .ThenByDescending(hero => hero.Hero.Rarity)
                        .ThenByDescending(hero => hero.Hero.Level)
                        .ThenBy(hero => hero.Hero.ReceivedDate);
                        break;
            }
        }
        else
        {
            // In the Descending branch every stat key is ordered descending except ReceivedDate,
            // which is ordered ascending, so each case is the mirror of its Ascending case.
            switch (viewModel.SortFilter.SortType)
            {
                case HeroSortType.Rarity:
                    sortedList = list.OrderByDescending(hero => hero.Hero.Rarity)
                        .ThenBy(hero => hero.Hero.Master.Type)
                        .ThenBy(hero => hero.Hero.Master.Id)
                        .ThenByDescending(hero => hero.Hero.Level)
                        .ThenBy(hero => hero.Hero.ReceivedDate);
                    break;
                case HeroSortType.Level:
                    sortedList = list.OrderByDescending(hero => hero.Hero.Level)
                        .ThenBy(hero => hero.Hero.Master.Type)
                        .ThenBy(hero => hero.Hero.Master.Id)
                        .ThenByDescending(hero => hero.Hero.Rarity)
                        .ThenBy(hero => hero.Hero.ReceivedDate);
                    break;
                case HeroSortType.HP:
                    sortedList = list.OrderByDescending(hero => hero.Hero.HeathPoint)
                        .ThenBy(hero => hero.Hero.Master.Type)
                        .ThenBy(hero => hero.Hero.Master.Id)
                        .ThenByDescending(hero => hero.Hero.Rarity)
                        .ThenByDescending(hero => hero.Hero.Level)
                        .ThenBy(hero => hero.Hero.ReceivedDate);
                    break;
                case HeroSortType.Speed:
                    sortedList = list.OrderByDescending(hero => hero.Hero.Speed)
                        .ThenBy(hero => hero.Hero.Master.Type)
                        .ThenBy(hero => hero.Hero.Master.Id)
                        .ThenByDescending(hero => hero.Hero.Rarity)
                        .ThenByDescending(hero => hero.Hero.Level)
                        .ThenBy(hero => hero.Hero.ReceivedDate);
                    break;
                case HeroSortType.Attack:
                    sortedList = list.OrderByDescending(hero => hero.Hero.PhysicAttack)
                        .ThenBy(hero => hero.Hero.Master.Type)
                        .ThenBy(hero => hero.Hero.Master.Id)
                        .ThenByDescending(hero => hero.Hero.Rarity)
                        .ThenByDescending(hero => hero.Hero.Level)
                        .ThenBy(hero => hero.Hero.ReceivedDate);
                    break;
                case HeroSortType.Defence:
                    sortedList = list.OrderByDescending(hero => hero.Hero.Defence)
                        .ThenBy(hero => hero.Hero.Master.Type)
                        .ThenBy(hero => hero.Hero.Master.Id)
                        .ThenByDescending(hero => hero.Hero.Rarity)
                        .ThenByDescending(hero => hero.Hero.Level)
                        .ThenBy(hero => hero.Hero.ReceivedDate);
                    break;
                case HeroSortType.ReceivedDate:
                    sortedList = list.OrderBy(hero => hero.Hero.ReceivedDate)
                        .ThenByDescending(hero => hero.Hero.Master.Type)
                        .ThenByDescending(hero => hero.Hero.Master.Id)
                        .ThenBy(hero => hero.Hero.Rarity)
                        .ThenBy(hero => hero.Hero.Level);
                    break;
                case HeroSortType.Attribute:
                    sortedList = list.OrderByDescending(hero => hero.Hero.Master.Type)
                        .ThenByDescending(hero => hero.Hero.Master.Id)
                        .ThenBy(hero => hero.Hero.Rarity)
                        .ThenBy(hero => hero.Hero.Level)
                        .ThenByDescending(hero => hero.Hero.ReceivedDate);
                    break;
            }
        }

        // A null result tells the caller that the sort type matched no case.
        if (sortedList == null)
        {
            return null;
        }
        // The lazy LINQ query runs here, when it is copied into the new list.
        foreach (var heroIcon in sortedList)
        {
            newList.Add(heroIcon);
        }

        return newList;
    }

    /// <summary>
    /// Keeps a custom-list hero only when its master type and its rarity are both present in the
    /// filter sets and its id is not ExceptHeroId. A null filter, icon or hero hides the entry.
    /// Unlike ValidateVisible, Master is not null-checked before Master.Type is read.
    /// </summary>
    private bool ValidateVisibleForCustom(HeroBoxViewModel viewModel, HeroIconData heroIconData)
    {
        var filter = viewModel.SortFilter;
        if (filter == null || heroIconData == null)
        {
            return false;
        }

        if (heroIconData.Hero == null)
        {
            return false;
        }
        var userHero = heroIconData.Hero;

        // Check rules
        if (!filter.TypeFilter.Contains(userHero.Master.Type))
        {
            return false;
        }

        if (!filter.RarityFilter.Contains(userHero.Rarity))
        {
            return false;
        }

        if (!string.IsNullOrEmpty(filter.ExceptHeroId))
        {
            // The id is compared as text, so ExceptHeroId must hold the decimal form that ToString
            // produces.
            if (userHero.Id.ToString() == filter.ExceptHeroId)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Applies the full rule set for owned heroes. Each enabled flag removes heroes that lack the
    /// matching property, and the first failed rule returns false. The recommended master and the
    /// custom checker are considered last.
    /// </summary>
    private bool ValidateVisible(HeroBoxViewModel viewModel, HeroIconData heroIconData)
    {
        var filter = viewModel.SortFilter;
        if (filter == null || heroIconData == null)
        {
            return false;
        }

        if (heroIconData.Hero == null || heroIconData.Hero.Master == null)
        {
            return false;
        }

        var userHero = heroIconData.Hero;

        // Check rules
        if (!filter.TypeFilter.Contains(userHero.Master.Type))
        {
            return false;
        }

        if (!filter.RarityFilter.Contains(userHero.Rarity))
        {
            return false;
        }

        if (filter.IsHideLockHero && userHero.IsLock)
        {
            return false;
        }

        // ExceptFilter excludes heroes by their numeric id, while ExceptHeroId below excludes a
        // single hero by its id as text.
        if (filter.ExceptFilter.Contains(userHero.Id))
        {
            return false;
        }

        if (filter.CanLevelUp && !userHero.CanStrengthen)
        {
            return false;
        }

        if (filter.IsHideLeader && userHero.IsLeader)
        {
            return false;
        }

        if (filter.CanOverlimit && !userHero.CanOverlimit)
        {
            return false;
        }

        if (filter.CanExpandEquip && !userHero.CanExpandEquip)
        {
            return false;
        }

        if (filter.HasEquip)
        {
            // Null slots in Equips are not counted, so a hero whose slots are all empty fails the
            // HasEquip rule.
            var total = userHero.Equips.Count(x => x != null);
            if (total <= 0)
            {
                return false;
            }
        }

        if (filter.IsOverlimit && !userHero.IsOverlimit)
        {
            return false;
        }

        if (filter.CanRankUp && !userHero.CanRankUp)
        {
            return false;
        }

        if (filter.IsMaxRarity && !userHero.IsMaxRarity)
        {
            return false;
        }

        if (filter.IsMaxLevelNormal && !userHero.IsMaxLevelNormal)
        {
            return false;
        }
        
        if (filter.IsMaxLevelOverlimit && !userHero.IsMaxLevelOverlimit)
        {
            return false;
        }

        if (filter.IsFilterGoldHero && !userHero.IsGoldOnly)
        {
            return false;
        }
        
        if (filter.IsHideInDeck && userHero.IsInDeck)
        {
            return false;
        }

        if (!string.IsNullOrEmpty(filter.ExceptHeroId))
        {
            if (userHero.Id.ToString() == filter.ExceptHeroId)
            {
                return false;
            }
        }

        // Unlike ExceptHeroId, this rule keeps only heroes whose master id equals the given value
        // and hides every other master.
        if (!string.IsNullOrEmpty(filter.ExpectMasterHeroId))
        {
            if (userHero.MasterId.ToString() != filter.ExpectMasterHeroId)
            {
                return false;
            }
        }

        // A hero of the recommended master is shown without going through CustomChecker, but it
        // must still have passed every earlier rule.
        if (!string.IsNullOrEmpty(filter.RecommendMasterId))
        {
            if (userHero.MasterId.ToString() == filter.RecommendMasterId)
            {
                return true;
            }
        }
        
        // When set, CustomChecker has the last word for all remaining heroes; without it they are
        // shown.
        if(filter.CustomChecker != null){
            return filter.CustomChecker(userHero);
        }
        return true;
    }

    /// <summary>
    /// Selects the first entry of the active list by firing its icon's click command. Nothing
    /// happens if the list is empty or if that entry has no bound icon view model yet.
    /// </summary>
    public override void OnSelectDefaultHero(HeroBoxViewModel viewModel)
    {
        base.OnSelectDefaultHero(viewModel);
        var list = viewModel.IsUseCustomList ? viewModel.HeroCustomList : viewModel.HeroList;
        if (list.Count < 1)
        {
            return;
        }

        var defaultIcon = list[0];
        if (defaultIcon != null && defaultIcon.ViewModel != null)
        {
            defaultIcon.ViewModel.ExecuteOnClickHeroIcon();
        }
    }

    /// <summary>
    /// Toggles one hero type in the type filter: a type already present is removed and a missing
    /// one is added. The list is not refreshed here.
    /// </summary>
    public override void OnHeroListFilter(HeroBoxViewModel viewModel, HeroType arg)
    {
        base.OnHeroListFilter(viewModel, arg);

        if (viewModel.SortFilter == null)
        {
            return;
        }

        if (viewModel.SortFilter.TypeFilter.Contains(arg))
        {
            viewModel.SortFilter.TypeFilter.Remove(arg);
        }
        else
        {
            viewModel.SortFilter.TypeFilter.Add(arg);
        }
    }

    /// <summary>
    /// Only stores the new sort key; the order changes on the next refresh.
    /// </summary>
    public override void OnHeroListSort(HeroBoxViewModel viewModel, HeroSortType arg)
    {
        base.OnHeroListSort(viewModel, arg);

        if (viewModel.SortFilter == null)
        {
            return;
        }

        viewModel.SortFilter.SortType = arg;
    }

    /// <summary>
    /// Only stores the new direction; the order changes on the next refresh.
    /// </summary>
    public override void OnHeroListDirection(HeroBoxViewModel viewModel, SortDirection arg)
    {
        base.OnHeroListDirection(viewModel, arg);

        if (viewModel.SortFilter == null)
        {
            return;
        }

        viewModel.SortFilter.SortDirection = arg;
    }

    /// <summary>
    /// Sets Normal icons to Disabled and leaves icons in other statuses as they are. Each change is
    /// copied to the bound icon view model when there is one, so visible icons update right away.
    /// </summary>
    public override void OnDisableNormalHero(HeroBoxViewModel viewModel)
    {
        base.OnDisableNormalHero(viewModel);
        var list = viewModel.IsUseCustomList ? viewModel.HeroCustomList : viewModel.HeroList;
        for (int i = 0; i < list.Count; i++)
        {
            var icon = list[i];
            if (icon.IconStatus == HeroIconStatusType.Normal)
            {
                icon.IconStatus = HeroIconStatusType.Disabled;
                if (icon.ViewModel != null)
                {
                    icon.ViewModel.IconStatus = icon.IconStatus;
                }
            }
        }
    }

    /// <summary>
    /// Disables every icon that is not already Disabled, including icons in other non-normal
    /// statuses.
    /// </summary>
    public override void OnDisableAllHero(HeroBoxViewModel viewModel)
    {
        base.OnDisableAllHero(viewModel);
        var list = viewModel.IsUseCustomList ? viewModel.HeroCustomList : viewModel.HeroList;
        for (int i = 0; i < list.Count; i++)
        {
            var icon = list[i];
            if (icon.IconStatus != HeroIconStatusType.Disabled)
            {
                icon.IconStatus = HeroIconStatusType.Disabled;
                if (icon.ViewModel != null)
                {
                    icon.ViewModel.IconStatus = icon.IconStatus;
                }
            }
        }
    }

    /// <summary>
    /// Sets every icon that is not Normal back to Normal, including icons in statuses other than
    /// Disabled.
    /// </summary>
    public override void OnEnableAllHero(HeroBoxViewModel viewModel)
    {
        base.OnEnableAllHero(viewModel);
        var list = viewModel.IsUseCustomList ? viewModel.HeroCustomList : viewModel.HeroList;
        for (int i = 0; i < list.Count; i++)
        {
            var icon = list[i];
            if (icon.IconStatus != HeroIconStatusType.Normal)
            {
                icon.IconStatus = HeroIconStatusType.Normal;
                if (icon.ViewModel != null)
                {
                    icon.ViewModel.IconStatus = icon.IconStatus;
                }
            }
        }
    }

    /// <summary>
    /// Unlike OnEnableAllHero, only Disabled icons return to Normal, so other statuses stay as they
    /// are.
    /// </summary>
    public override void OnEnableNormalHero(HeroBoxViewModel viewModel)
    {
        base.OnEnableNormalHero(viewModel);
        var list = viewModel.IsUseCustomList ? viewModel.HeroCustomList : viewModel.HeroList;
        for (int i = 0; i < list.Count; i++)
        {
            var icon = list[i];
            if (icon.IconStatus == HeroIconStatusType.Disabled)
            {
                icon.IconStatus = HeroIconStatusType.Normal;
                if (icon.ViewModel != null)
                {
                    icon.ViewModel.IconStatus = icon.IconStatus;
                }
            }
        }
    }

    /// <summary>
    /// Opens the sort popup with a clone of the filter, so edits made in the popup do not touch the
    /// live filter. On accept, the first callback argument becomes the box's SortFilter and a
    /// refresh runs; if the argument array is null or empty, nothing changes.
    /// </summary>
    public override void OpenPopupSortHeroBox(HeroBoxViewModel viewModel, HeroSortFilter arg)
    {
        base.OpenPopupSortHeroBox(viewModel, arg);

        uFrameKernel.Instance.Publish(new OpenPopupCommand()
        {
            ContentType = typeof(PopupSortHeroBoxViewModel), 
            OnCreatedViewModel = vm =>
            {
                var popupSortHeroBox = vm as PopupSortHeroBoxViewModel;
                if (popupSortHeroBox != null)
                {
                    popupSortHeroBox.HeroSortFilter = arg.Clone();
                    popupSortHeroBox.AcceptCallback = param =>
                    {
                        if (param != null && param.Length > 0)
                        {
                            viewModel.SortFilter = (HeroSortFilter) param[0];
                            viewModel.ExecuteOnRefreshHero();
                        }
                    };
                }
            }
        });
    }

    /// <summary>
    /// Restores the default layout: 4 columns, count hidden, sort group shown, empty description
    /// and every icon enabled. The filter conditions are reset and the box sort type goes back to
    /// Other. The list is not reloaded.
    /// </summary>
    public override void ResetBox(HeroBoxViewModel viewModel)
    {
        base.ResetBox(viewModel);
        viewModel.ExecuteSetColumnOfBox(4);
        viewModel.IsShowNumberOfList = false;
        viewModel.IsShowSortGroup = true;
        viewModel.BoxDescription = string.Empty;
        viewModel.ExecuteOnEnableAllHero();
        viewModel.SortFilter.OnResetCondition();
        viewModel.BoxSortType = HeroBoxSortType.Other;
    }

    public override void SetColumnOfBox(HeroBoxViewModel viewModel, int arg)
    {
        base.SetColumnOfBox(viewModel, arg);
    }

    /// <summary>
    /// Attaches the box to a parent view model. If the parent has a HeroBox property, it is found
    /// by reflection, and the box rebinds when that property is empty or the parent has changed. A
    /// rebind disposes each entry of RegisterCommnad, stores this box in the parent's HeroBox,
    /// resets the layout and makes the box visible.
    /// </summary>
    public override void AttachBinding(HeroBoxViewModel viewModel, ViewModel arg)
    {
        base.AttachBinding(viewModel, arg);

        if (arg == null)
        {
            return;
        }

        var boxProperty = arg.GetType().GetProperty("HeroBox");
        if ((boxProperty != null && boxProperty.GetValue(arg, null) == null) || viewModel.ParentModel != arg)
        {
            viewModel.ParentModel = arg;

            foreach (var dis in viewModel.RegisterCommnad)
            {
                dis.Value.Dispose();
            }

            if (boxProperty != null)
            {
                // Assigning through reflection requires the parent's HeroBox property to be
                // settable and of a type that accepts this view model.
                boxProperty.SetValue(arg, viewModel, null);
            }

            viewModel.ExecuteResetBox();
            viewModel.Visible = true;
        }
    }

    /// <summary>
    /// Shows the hero service's expand dialog for the current slot type; the callback reads the
    /// slot total again, so MaxHeroBoxSlot reflects the expansion.
    /// </summary>
    public override void ExpandHeroBox(HeroBoxViewModel viewModel, ExpandHeroBoxCommand arg)
    {
        base.ExpandHeroBox(viewModel, arg);

        Service<HeroService>.Instance.ShowExpandHeroBox(() =>
        {
            int totalSlot = viewModel.CurrentExpandSlotType == ExpandSlotType.Hero
                ? Service<UserInfoService>.Instance.UserInfo.TotalHeroSlot
                : Service<UserInfoService>.Instance.UserInfo.TotalHeroMaterialSlot;
            viewModel.MaxHeroBoxSlot = totalSlot;
        }, null, null, viewModel.CurrentExpandSlotType);
    }

    #region Common

    /// <summary>
    /// Checks a selection before an action: a locked hero is tested before a leader, only the first
    /// failure publishes a retry popup with its localized message, and false is returned.
    /// </summary>
    public static bool CanPerformListHero(List<HeroIconViewModel> list)
    {
        // Check materials is lock
        if (HasLockHeroInList(list))
        {
            uFrameKernel.Instance.Publish(new OpenRetryPopupCommand() {Content = Localize.Get("STATUS_CODE_HERO_MATERIAL_IS_LOCKED")});
            return false;
        }

        if (HasLeaderHeroInList(list))
        {
            uFrameKernel.Instance.Publish(new OpenRetryPopupCommand() {Content = Localize.Get("STATUS_CODE_HERO_MATERIAL_IS_LEADER")});
            return false;
        }

        return true;
    }

    /// <summary>
    /// Null entries are skipped, but each non-null entry must have a Hero.
    /// </summary>
    public static bool HasLeaderHeroInList(List<HeroIconViewModel> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            var item = list[i];
            if (item != null && item.Hero.IsLeader)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Stops at the first locked hero; an empty list returns false.
    /// </summary>
    public static bool HasLockHeroInList(List<HeroIconViewModel> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            var item = list[i];
            if (item != null && item.Hero.IsLock)
            {
                return true;
            }
        }

        return false;
    }

    #endregion
}
