/*
 * Defines the view model for a single story entry: the StoryEmbedded data it shows, its unlocked,
 * viewed and selected flags, an integer index, and one parameterless command. Bind creates the
 * five reactive properties and the signal, so typed accessors such as Story or Index fail with a
 * null reference if used before Bind. ExecuteSelectThisStory pushes a new command into the signal.
 * FillCommands and FillProperties describe the same members for default view mapping.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
/// <summary>
/// View Model for the StoryViewModel
/// </summary>
public partial class StoryViewModelBase : ViewModel
{
    
    private P<StoryEmbedded> _StoryProperty;
    
    private P<bool> _IsUnlockedProperty;
    
    private P<bool> _IsViewedProperty;
    
    private P<int> _IndexProperty;
    
    private P<bool> _IsSelectProperty;
    
    private Signal<SelectThisStoryCommand> _SelectThisStory;
    
    public StoryViewModelBase(string id) : 
            base(id)
    {
    }
    
    /// <summary>
    /// Assigning a new property object here leaves subscribers of the old object behind, and Bind
    /// overwrites whatever was assigned before it ran.
    /// </summary>
    public virtual P<StoryEmbedded> StoryProperty
    {
        get
        {
            return _StoryProperty;
        }
        set
        {
            _StoryProperty = value;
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
    
    public virtual P<int> IndexProperty
    {
        get
        {
            return _IndexProperty;
        }
        set
        {
            _IndexProperty = value;
        }
    }
    
    public virtual P<bool> IsSelectProperty
    {
        get
        {
            return _IsSelectProperty;
        }
        set
        {
            _IsSelectProperty = value;
        }
    }
    
    /// <summary>
    /// Each typed accessor below reads or writes the Value of its reactive property, so a write
    /// reaches views bound to that property rather than a plain field.
    /// </summary>
    public virtual StoryEmbedded Story
    {
        get
        {
            return StoryProperty.Value;
        }
        set
        {
            StoryProperty.Value = value;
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
    
    /// <summary>
    /// Index is kept in a reactive property like the flags, and its setter accepts any int with no
    /// range check.
    /// </summary>
    public virtual int Index
    {
        get
        {
            return IndexProperty.Value;
        }
        set
        {
            IndexProperty.Value = value;
        }
    }
    
    public virtual bool IsSelect
    {
        get
        {
            return IsSelectProperty.Value;
        }
        set
        {
            IsSelectProperty.Value = value;
        }
    }
    
    public virtual Signal<SelectThisStoryCommand> SelectThisStory
    {
        get
        {
            return _SelectThisStory;
        }
        set
        {
            _SelectThisStory = value;
        }
    }
    
    /// <summary>
    /// This method will bind the properties, and commands to the instance methods on this instance
    /// </summary>
    public override void Bind()
    {
        // base.Bind runs first. The signal and the properties are then created afresh on each
        // call, so calling Bind again drops earlier subscribers.
        base.Bind();
        SelectThisStory = new Signal<SelectThisStoryCommand>(this);
        // Each name string matches its accessor's name because it is the name the property
        // carries; rename both together.
        _StoryProperty = new P<StoryEmbedded>(this, "Story");
        _IsUnlockedProperty = new P<bool>(this, "IsUnlocked");
        _IsViewedProperty = new P<bool>(this, "IsViewed");
        _IndexProperty = new P<int>(this, "Index");
        _IsSelectProperty = new P<bool>(this, "IsSelect");
    }
    
    public virtual void ExecuteSelectThisStory()
    {
        // The command is sent with default fields, and no sender or argument is attached, which
        // matches the void parameter type recorded in FillCommands.
        SelectThisStory.OnNext(new SelectThisStoryCommand());
    }
    
    /// <summary>
    /// Fills the commands on this view model, this can be used for default view mapping
    /// </summary>
    /// <param name="list">The list.</param>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("SelectThisStory", SelectThisStory) {ParameterType = typeof(void), });
    }
    
    /// <summary>
    /// Fills the properties on this view model, this can be used for default view mapping
    /// </summary>
    /// <param name="list">The list.</param>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // All five entries pass false for every flag, unlike the view model and collection entries
        // of PartStoryViewModel, because none of these values is a view model or a collection.
        list.Add(new ViewModelPropertyInfo(_StoryProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsUnlockedProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsViewedProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IndexProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsSelectProperty, false, false, false, false));
    }
}
/// <summary>
/// ViewModel Implementation for StoryViewModel
/// </summary>
public  partial class StoryViewModel : StoryViewModelBase
{
    
    public StoryViewModel(string id) : 
            base(id)
    {
    }
}
