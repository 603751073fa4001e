/*
 * Defines the view model for one part of a story: its unlock record, its viewed and unlocked
 * flags, a collection of StoryViewModel entries with one of them marked current, and two commands.
 * Bind creates every reactive property, the collection and both signals, so the backing fields are
 * null until Bind has run, and accessors such as UserStory or IsViewed throw if used earlier. The
 * Execute methods push a new command into the matching signal. FillCommands and FillProperties
 * report the same members as lists for default view mapping.
 */
using System;
using uFrame.MVVM;
using UnityEngine;
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;
/// <summary>
/// View Model for the PartStoryViewModel
/// </summary>
public partial class PartStoryViewModelBase : ViewModel
{
    
    private P<UserUnlockStory> _UserStoryProperty;
    
    private P<bool> _IsViewedProperty;
    
    private P<StoryViewModel> _CurrentStoryProperty;
    
    private P<bool> _IsUnlockedProperty;
    
    private ModelCollection<StoryViewModel> _Stories;
    
    private Signal<SelectPartStoryCommand> _SelectPartStory;
    
    private Signal<LoadPartStoryCommand> _LoadPartStory;
    
    public PartStoryViewModelBase(string id) : 
            base(id)
    {
    }
    
    /// <summary>
    /// Replacing the property object through this setter does not carry over subscriptions made on
    /// the old object, and Bind overwrites the backing field, so anything assigned here before Bind
    /// is lost.
    /// </summary>
    public virtual P<UserUnlockStory> UserStoryProperty
    {
        get
        {
            return _UserStoryProperty;
        }
        set
        {
            _UserStoryProperty = value;
        }
    }
    
    public virtual P<bool> IsViewedProperty
    {
        get
        {
            return _IsViewedProperty;
        }
        set
        {
            _IsViewedProperty = value;
        }
    }
    
    public virtual P<StoryViewModel> CurrentStoryProperty
    {
        get
        {
            return _CurrentStoryProperty;
        }
        set
        {
            _CurrentStoryProperty = value;
        }
    }
    
    public virtual P<bool> IsUnlockedProperty
    {
        get
        {
            return _IsUnlockedProperty;
        }
        set
        {
            _IsUnlockedProperty = value;
        }
    }
    
    /// <summary>
    /// Reads and writes go through UserStoryProperty.Value rather than a plain field, so a write
    /// reaches the reactive property that views bind to; IsViewed, CurrentStory and IsUnlocked
    /// below follow the same pattern.
    /// </summary>
    public virtual UserUnlockStory UserStory
    {
        get
        {
            return UserStoryProperty.Value;
        }
        set
        {
            UserStoryProperty.Value = value;
        }
    }
    
    public virtual bool IsViewed
    {
        get
        {
            return IsViewedProperty.Value;
        }
        set
        {
            IsViewedProperty.Value = value;
        }
    }
    
    public virtual StoryViewModel CurrentStory
    {
        get
        {
            return CurrentStoryProperty.Value;
        }
        set
        {
            CurrentStoryProperty.Value = value;
        }
    }
    
    public virtual bool IsUnlocked
    {
        get
        {
            return IsUnlockedProperty.Value;
        }
        set
        {
            IsUnlockedProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Unlike the properties above, the collection object itself is returned with no Value wrapper,
    /// and Bind replaces it with a new collection each time it runs.
    /// </summary>
    public virtual ModelCollection<StoryViewModel> Stories
    {
        get
        {
            return _Stories;
        }
        set
        {
            _Stories = value;
        }
    }
    
    public virtual Signal<SelectPartStoryCommand> SelectPartStory
    {
        get
        {
            return _SelectPartStory;
        }
        set
        {
            _SelectPartStory = value;
        }
    }
    
    public virtual Signal<LoadPartStoryCommand> LoadPartStory
    {
        get
        {
            return _LoadPartStory;
        }
        set
        {
            _LoadPartStory = value;
        }
    }
    
    /// <summary>
    /// This method will bind the properties, and commands to the instance methods on this instance
    /// </summary>
    public override void Bind()
    {
        // base.Bind runs first, and only then are the members below created. Each line replaces
        // the object left by any earlier call, so calling Bind twice drops earlier subscribers and
        // the contents of Stories.
        base.Bind();
        SelectPartStory = new Signal<SelectPartStoryCommand>(this);
        LoadPartStory = new Signal<LoadPartStoryCommand>(this);
        // Each name string matches its accessor's name because it is the name the property
        // carries; rename both together.
        _UserStoryProperty = new P<UserUnlockStory>(this, "UserStory");
        _IsViewedProperty = new P<bool>(this, "IsViewed");
        _CurrentStoryProperty = new P<StoryViewModel>(this, "CurrentStory");
        _IsUnlockedProperty = new P<bool>(this, "IsUnlocked");
        _Stories = new ModelCollection<StoryViewModel>(this, "Stories");
    }
    
    /// <summary>
    /// The StoryViewModel goes into the command's Argument, which matches the StoryViewModel
    /// parameter type recorded for this command in FillCommands.
    /// </summary>
    public virtual void ExecuteSelectPartStory(StoryViewModel argument)
    {
        SelectPartStory.OnNext(new SelectPartStoryCommand() {Argument = argument, });
    }
    
    /// <summary>
    /// Sends a command with default fields only; no argument or sender is set.
    /// </summary>
    public virtual void ExecuteLoadPartStory()
    {
        LoadPartStory.OnNext(new LoadPartStoryCommand());
    }
    
    /// <summary>
    /// Fills the commands on this view model, this can be used for default view mapping
    /// </summary>
    /// <param name="list">The list.</param>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("SelectPartStory", SelectPartStory) {ParameterType = typeof(StoryViewModel), });
        list.Add(new ViewModelCommandInfo("LoadPartStory", LoadPartStory) {ParameterType = typeof(void), });
    }
    
    /// <summary>
    /// Fills the properties on this view model, this can be used for default view mapping
    /// </summary>
    /// <param name="list">The list.</param>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_UserStoryProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsViewedProperty, false, false, false, false));
        // Only the entries that hold view models, CurrentStory here and Stories below, pass true
        // as the first flag. Stories is the only entry that also passes true as the second flag,
        // because it is the collection.
        list.Add(new ViewModelPropertyInfo(_CurrentStoryProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsUnlockedProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_Stories, true, true, false, false));
    }
}
/// <summary>
/// ViewModel Implementation for PartStoryViewModel
/// </summary>
public  partial class PartStoryViewModel : PartStoryViewModelBase
{
    
    /// <summary>
    /// Holds an IDisposable handle with this view model so that the code which set it can dispose
    /// it later; it is null until assigned.
    /// </summary>
    public System.IDisposable ReloadDisposable;
    
    public PartStoryViewModel(string id) : 
            base(id)
    {
    }
}
