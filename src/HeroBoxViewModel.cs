/*
 * Holds the state of a hero box: sort settings, several lists of hero icons, and the icon of the
 * current leader. The Binding methods let an owning view model attach one handler to each command
 * stream. Each call replaces any earlier handler for the same key and disposes its subscription,
 * so binding again never stacks callbacks. Every handler gets the view model passed in at binding
 * time. CheckLeaderInBox moves the leader mark from the stored leader icon to a given icon when
 * the data service reports that this hero is now leader.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;

public class HeroBoxViewModel : HeroBoxViewModelBase
{
    public HeroBoxSortType BoxSortType;
    public ExpandSlotType CurrentExpandSlotType;
    public HeroIconData HeroLeaderInBox;
    public Action CallbackRefreshData;
	public List<UserHero> CustomHeroList = new List<UserHero>();
    public bool IsUseCustomList = false;
    /// <summary>
    /// Maps a command type to the live subscription made by a Binding method. There is at most one
    /// entry per type, and it is disposed and replaced when that method is called again.
    /// </summary>
    public Dictionary<Type, IDisposable> RegisterCommnad = new Dictionary<Type, IDisposable>();
    public int TotalHeroIconInView = 30;
    public List<HeroIconData> HeroCustomList = new List<HeroIconData>();
    public List<HeroIconData> HeroList = new List<HeroIconData>();
    public List<HeroIconData> AllHeroCustomList = new List<HeroIconData>();
    public List<HeroIconData> AllHeroList = new List<HeroIconData>();
    public IDisposable DisposableLoadHero;
    public bool isAvatar;
    private bool isIgnoreApplisort = false;

    /// <summary>
    /// One-shot flag: reading it returns the stored value and resets it to false. For example,
    /// after it is set to true, the first get returns true and the next returns false.
    /// </summary>
    public bool IsIgnoreApplySort
    {
        get
        {
            bool check = isIgnoreApplisort == true;
            isIgnoreApplisort = false;
            return check;
        }
        set
        {
            isIgnoreApplisort = value;
        }
    }

    public HeroBoxViewModel(string id) : base(id)
    {
    }

    /// <summary>
    /// Replaces SortFilter with a new HeroSortFilter and initialises it, so any earlier filter
    /// state is dropped.
    /// </summary>
    public void OnInitSort()
    {
        SortFilter = new HeroSortFilter();
        SortFilter.OnInit();
    }

    /// <summary>
    /// Compares references, so this returns true whenever the given view model is not the same
    /// object as ParentModel.
    /// </summary>
    public bool IsDifferenceParent(ViewModel viewModel)
    {
        return ParentModel != viewModel;
    }

    /// <summary>
    /// Subscribes callback to OnLoadHeroComplete, with viewModel captured so that the handler gets
    /// it rather than the command.
    /// </summary>
    public void BindingLoadHeroComplete(ViewModel viewModel, Action<ViewModel> callback)
    {
        Type keyCommand = typeof(OnLoadHeroCompleteCommand);
        if (!RegisterCommnad.ContainsKey(keyCommand)) 
        {
            RegisterCommnad.Add(keyCommand, OnLoadHeroComplete.Subscribe((command) =>
            {
                callback(viewModel);
            }));
        }
        else
        {
            // Disposes the old subscription before replacing it; otherwise the earlier callback
            // would keep firing alongside the new one.
            RegisterCommnad[keyCommand].Dispose();
            RegisterCommnad[keyCommand] = OnLoadHeroComplete.Subscribe((command) =>
            {
                callback(viewModel);
            });
        }
    }

    public void BindingRefreshHero(ViewModel viewModel, Action<ViewModel> callback)
    {
        Type key = typeof(OnRefreshHeroCommand);
        if (!RegisterCommnad.ContainsKey(key))
        {
            RegisterCommnad.Add(key, OnRefreshHero.Subscribe((command) =>
            {
                callback(viewModel);
            }));
        }
        else
        {
            RegisterCommnad[key].Dispose();
            RegisterCommnad[key] = OnRefreshHero.Subscribe((command) =>
            {
                callback(viewModel);
            });
        }
    }

    /// <summary>
    /// Uses the same replace-on-rebind pattern, keyed by OnClickHeroIconCommand; the callback also
    /// receives the clicked HeroIconViewModel taken from the command argument.
    /// </summary>
    public void BindingClickHeroInBox(ViewModel viewModel, Action<ViewModel, HeroIconViewModel> callback)
    {
        Type key = typeof(OnClickHeroIconCommand);
        if (!RegisterCommnad.ContainsKey(key))
        {
            RegisterCommnad.Add(key, OnClickHeroInBox.Subscribe((command) =>
            {
                callback(viewModel, command.Argument);
            }));
        }
        else
        {
            RegisterCommnad[key].Dispose();
            RegisterCommnad[key] = OnClickHeroInBox.Subscribe((command) =>
            {
                callback(viewModel, command.Argument);
            });
        }
    }

    public void BindingRefreshHeroComplete(ViewModel viewModel, Action<ViewModel> callback)
    {
        Type key = typeof(OnRefreshHeroCompleteCommand);
        if (!RegisterCommnad.ContainsKey(key))
        {
            RegisterCommnad.Add(key, OnRefreshHeroComplete.Subscribe((command) =>
            {
                callback(viewModel);
            }));
        }
        else
        {
            RegisterCommnad[key].Dispose();
            RegisterCommnad[key] = OnRefreshHeroComplete.Subscribe((command) =>
            {
                callback(viewModel);
            });
        }
    }

    public void CheckLeaderInBox(HeroIconViewModel icon)
    {
        // Does nothing if the icon, its hero or its data is missing, or if no leader with a hero
        // is stored yet.
        if (icon == null || icon.Hero == null || icon.Data == null || HeroLeaderInBox == null || HeroLeaderInBox.Hero == null)
        {
            return;
        }

        // Looks the hero up by id in the data service, so the leader flag reflects the service's
        // current record rather than the icon's.
        UserHero newSelectedHeroLeader = DataService<long, UserData>.Instance.Get<UserHero>(icon.Hero.Id);
        // Switches only when the looked-up hero is leader and has a different id from the stored
        // leader; the same id leaves everything unchanged.
        if(newSelectedHeroLeader != null && newSelectedHeroLeader.IsLeader == true && newSelectedHeroLeader.Id != HeroLeaderInBox.Hero.Id)
        {
            if(HeroLeaderInBox.ViewModel != null)
            {
                HeroLeaderInBox.ViewModel.IsLeader = false;
            }

            icon.IsLeader = true;
            if(icon.Data.ViewModel != null)
            {
                icon.Data.ViewModel.IsLeader = true;
            }

            // Stores the new leader's data so that the next switch clears this icon's mark.
            HeroLeaderInBox = icon.Data;
        }
    }
}
