/*
 * Keeps two groups of UI toggles in step with the popup's HeroSortFilter. Filter toggles map by
 * child order to _filterTypes, with toggle 0 acting as an all switch, and sort toggles map by
 * child order to _sortTypes and _sortDirection. The toggle arrays are found on first access, which
 * is also when the change listeners are attached, so no listener exists until something reads
 * FiltersToggle or SortersToggle. User clicks write into the filter, and HeroSortFilterChanged
 * writes the filter back onto the toggles.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class PopupSortHeroBoxView : PopupSortHeroBoxViewBase
{

    public GameObject goGroupFilter;
    public GameObject goGroupSort;

    private Toggle[] _filtersToggle;
    private Toggle[] _sortersToggle;

    /// <summary>
    /// Indexed by toggle position: the toggle at position i under goGroupFilter stands for entry i,
    /// and entry 0, None, belongs to the all toggle.
    /// </summary>
    readonly List<HeroType> _filterTypes = new List<HeroType>()
    {
        HeroType.None,
        HeroType.Attack,
        HeroType.Magic,
        HeroType.Defence,
        HeroType.Support,
        HeroType.Balanced,
        HeroType.Rainbow
    };

    readonly List<HeroSortType> _sortTypes = new List<HeroSortType>()
    {
        HeroSortType.Attribute,
        HeroSortType.Attack,
        HeroSortType.Defence,
        HeroSortType.HP,
        HeroSortType.Speed,
        HeroSortType.Rarity,
        HeroSortType.Level,
        HeroSortType.ReceivedDate
    };

    /// <summary>
    /// Paired by index with _sortTypes, so both lists must keep the same length and order; toggle
    /// 5, for example, selects Rarity with Descending, and toggle 7 selects ReceivedDate with
    /// Ascending.
    /// </summary>
    readonly List<SortDirection> _sortDirection = new List<SortDirection>()
    {
        SortDirection.Ascending,
        SortDirection.Descending,
        SortDirection.Descending,
        SortDirection.Descending,
        SortDirection.Descending,
        SortDirection.Descending,
        SortDirection.Descending,
        SortDirection.Ascending
    };

    private Toggle[] FiltersToggle
    {
        get
        {
            // Built only once: later reads return the cached array, so toggles added under the
            // group after the first read get no listener; it stays null while goGroupFilter is
            // unset.
            if(_filtersToggle == null && goGroupFilter != null)
            {
                _filtersToggle = goGroupFilter.GetComponentsInChildren<Toggle>();
                if (_filtersToggle == null) return null;

                for (int i = 0; i < _filtersToggle.Length; i++)
                {
                    var t = _filtersToggle[i];
                    // A copy made inside the loop so each listener reports its own position rather
                    // than the final loop value.
                    var idx = i;
                    t.onValueChanged.AddListener(isOn => { OnClickFilters(idx,isOn); });
                }
            }
            return _filtersToggle;
        }
        set { _filtersToggle = value; }
    }

    private Toggle[] SortersToggle
    {
        get
        {
            if (_sortersToggle == null && goGroupSort != null)
            {
                _sortersToggle = goGroupSort.GetComponentsInChildren<Toggle>();
                if (_sortersToggle == null) return null;

                for (int i = 0; i < _sortersToggle.Length; i++)
                {
                    var t = _sortersToggle[i];
                    var idx = i;
                    t.onValueChanged.AddListener(isOn => { OnClickSorter(idx, isOn); });
                }
            }
            return _sortersToggle;
        }
        set { _sortersToggle = value; }
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);

    }
    public override void Bind()
    {
        base.Bind();
    }
    public override void AfterBind()
    {
        base.AfterBind();

    }

    private void OnClickFilters(int index,bool isOn)
    {
        var sortFilter = PopupSortHeroBox.HeroSortFilter;
        // Toggle 0 is the all switch: turning it on resets the type filter and turns every toggle
        // on, while turning it off clears the filter and turns every toggle off.
        if(index == 0)
        {
            // All with idx = 0
            if(isOn)
            {
                sortFilter.OnResetHeroType();
                SetToggleAll(FiltersToggle, true);
            }
            else
            {
                sortFilter.TypeFilter.Clear();
                SetToggleAll(FiltersToggle, false);
            }
        }
        else
        {
            if (sortFilter != null && index >= 0 && index < _filterTypes.Count)
            {
                var heroType = _filterTypes[index];
                if (sortFilter.TypeFilter.Contains(heroType))
                {
                    sortFilter.TypeFilter.Remove(heroType);

                    // Removing any single type means not all types are selected, so the all switch
                    // is turned off.
                    if (FiltersToggle != null && FiltersToggle.Length > 0)
                    {
                        SetToggle(_filtersToggle[0], false);
                    }
                }
                else
                {
                    sortFilter.TypeFilter.Add(heroType);

                    if (sortFilter.TypeFilter.Count >= _filterTypes.Count)
                    {
                        if (FiltersToggle != null && FiltersToggle.Length > 0)
                        {
                            SetToggle(_filtersToggle[0], true);
                        }
                    }
                }
            }
        }
    }

    private void OnClickSorter(int index, bool isOn)
    {
        // Only a toggle turning on changes the filter; turn-off events are ignored, so the sort
        // stays as the last toggle switched on set it.
        if (isOn)
        {
            var sortFilter = PopupSortHeroBox.HeroSortFilter;
            if (sortFilter!=null && index >= 0 && index < _sortTypes.Count)
            {
                sortFilter.SortType = _sortTypes[index];
                sortFilter.SortDirection = _sortDirection[index];
            }
        }
    }

    public override void HeroSortFilterChanged(HeroSortFilter arg1)
    {
        if (arg1 == null)
            return;

        var sortType = arg1.SortType;
        // Maps the filter's sort type back to its toggle; a type missing from _sortTypes gives -1
        // and leaves the sort toggles untouched.
        var sortIdx = _sortTypes.IndexOf(sortType);
        if(sortIdx >= 0 && sortIdx < SortersToggle.Length)
        {
            SortersToggle[sortIdx].isOn = true;
        }

        var typeFilter = arg1.TypeFilter;
        var _count = 0;
        foreach(var t in _filterTypes)
        {
            // IndexOf gives the loop position here because _filterTypes holds no duplicates;
            // position 0 is skipped because the all toggle is set afterwards from the count.
            var idx = _filterTypes.IndexOf(t);
            if (idx < 0 || idx >= FiltersToggle.Length || idx == 0)
                continue;

            if (typeFilter.Contains(t))
            {
                _count++;
                FiltersToggle[idx].SetValue(true);
            }
            else
            {
                FiltersToggle[idx].SetValue(false);
            }
        }

        if (FiltersToggle != null && FiltersToggle.Length > 0)
        {
            // With six typed entries after None, the all switch goes on only when all six are in
            // the filter.
            if(_count >= _filterTypes.Count - 1)    // Count - 1 because we don't contain None in Type Filter
            {
                SetToggle(_filtersToggle[0], true);
            }
            else
            {
                SetToggle(_filtersToggle[0], false);
            }
        }
    }

    private void SetToggleAll(Toggle[] list, bool isOn)
    {
        foreach(var t in list)
        {
            SetToggle(t, isOn);
        }
    }

    /// <summary>
    /// Null toggles are skipped without error.
    /// </summary>
    private void SetToggle(Toggle toggle, bool isOn)
    {
        if(toggle != null)
        {
            toggle.SetValue(isOn);
        }
    }

}
