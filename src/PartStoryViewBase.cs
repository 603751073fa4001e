using UnityEngine;
using UnityEngine.Serialization;
using System;
using uFrame.Kernel;
using UnityEngine.Events;
using uFrame.Attributes;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;
/// <summary>
/// This is the base class for pages that contain PartStoryViewModel
/// </summary>
public partial class PartStoryViewBase : ViewBase
{
    
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public UserUnlockStory _UserStory;
    
    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public bool _IsViewed = false;
    
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public ViewBase _CurrentStory;
    
    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public bool _IsUnlocked = false;
    
    [UFGroup("UserStory")]
    [FormerlySerializedAs("_UserStoryonlyWhenChanged")]
    [HideInInspector]
    [SerializeField]
    protected bool _UserStoryOnlyWhenChanged = false;
    
    [UFGroup("IsViewed")]
    [SerializeField]
    [FormerlySerializedAs("_IsViewedonlyWhenChanged")]
    [HideInInspector]
    protected bool _IsViewedOnlyWhenChanged = false;
    
    [FormerlySerializedAs("_CurrentStoryonlyWhenChanged")]
    [UFGroup("CurrentStory")]
    [SerializeField]
    [HideInInspector]
    protected bool _CurrentStoryOnlyWhenChanged = false;
    
    [UFGroup("IsUnlocked")]
    [SerializeField]
    [FormerlySerializedAs("_IsUnlockedonlyWhenChanged")]
    [HideInInspector]
    protected bool _IsUnlockedOnlyWhenChanged = false;
    
    [FormerlySerializedAs("_Storiesparent")]
    [UFGroup("Stories")]
    [SerializeField]
    [HideInInspector]
    protected UnityEngine.Transform _StoriesParent;
    
    [FormerlySerializedAs("_StoriesviewFirst")]
    [UFGroup("Stories")]
    [SerializeField]
    [HideInInspector]
    protected bool _StoriesViewFirst;
    
    /// <summary>
    /// If this is true then the SelectPartStory handler will be bound on Bind
    /// </summary>
    [UFToggleGroup("SelectPartStory")]
    [HideInInspector]
    public bool _BindSelectPartStory = true;
    
    /// <summary>
    /// If this is true then the LoadPartStory handler will be bound on Bind
    /// </summary>
    [UFToggleGroup("LoadPartStory")]
    [HideInInspector]
    public bool _BindLoadPartStory = true;
    
    /// <summary>
    /// If this is true then the UserStory handler will be bound on Bind
    /// </summary>
    [UFToggleGroup("UserStory")]
    [HideInInspector]
    public bool _BindUserStory = true;
    
    /// <summary>
    /// If this is true then the IsViewed handler will be bound on Bind
    /// </summary>
    [UFToggleGroup("IsViewed")]
    [HideInInspector]
    public bool _BindIsViewed = true;
    
    /// <summary>
    /// If this is true then the CurrentStory handler will be bound on Bind
    /// </summary>
    [UFToggleGroup("CurrentStory")]
    [HideInInspector]
    public bool _BindCurrentStory = true;
    
    /// <summary>
    /// If this is true then the IsUnlocked handler will be bound on Bind
    /// </summary>
    [UFToggleGroup("IsUnlocked")]
    [HideInInspector]
    public bool _BindIsUnlocked = true;
    
    /// <summary>
    /// If this is true then the Stories collection will be bound on Bind
    /// </summary>
    [UFToggleGroup("Stories")]
    [HideInInspector]
    public bool _BindStories = true;
    
    /// <summary>
    /// The default identifier for PartStory's
    /// </summary>
    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }
    
    /// <summary>
    /// The model type for the PartStory view
    /// </summary>
    public override Type ViewModelType
    {
        get
        {
            return typeof(PartStoryViewModel);
        }
    }
    
    public PartStoryViewModel PartStory
    {
        get
        {
            return (PartStoryViewModel)this.ViewModelObject;
        }
    }
    
    /// <summary>
    /// Initializes the ViewModel, this is useful if we have a view model that is set in the inspector
    /// </summary>
    /// <param name="model">The model.</param>
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        var casted = (PartStoryViewModel)model;
        casted.UserStory = this._UserStory;
        casted.IsViewed = this._IsViewed;
        casted.CurrentStory = this._CurrentStory == null ? null : (ViewService.FetchViewModel(this._CurrentStory) as StoryViewModel);
        casted.IsUnlocked = this._IsUnlocked;
    }
    
    /// <summary>
    /// This method will bind the properties, and commands to the instance methods on this instance
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        if (this._BindSelectPartStory)
        {
            this.BindCommandExecuted(PartStory.SelectPartStory, this.SelectPartStoryExecuted);
        }
        if (this._BindLoadPartStory)
        {
            this.BindCommandExecuted(PartStory.LoadPartStory, this.LoadPartStoryExecuted);
        }
        if (this._BindUserStory)
        {
            this.BindProperty(PartStory.UserStoryProperty, this.UserStoryChanged, this._UserStoryOnlyWhenChanged);
        }
        if (this._BindIsViewed)
        {
            this.BindProperty(PartStory.IsViewedProperty, this.IsViewedChanged, this._IsViewedOnlyWhenChanged);
        }
        if (this._BindCurrentStory)
        {
            this.BindProperty(PartStory.CurrentStoryProperty, this.CurrentStoryChanged, this._CurrentStoryOnlyWhenChanged);
        }
        if (this._BindIsUnlocked)
        {
            this.BindProperty(PartStory.IsUnlockedProperty, this.IsUnlockedChanged, this._IsUnlockedOnlyWhenChanged);
        }
        if (this._BindStories)
        {
            this.BindToViewCollection<StoryViewModel>(PartStory.Stories, this.StoriesCreateView, this.StoriesAdded, this.StoriesRemoved, _StoriesParent, _StoriesViewFirst);
        }
    }
    
    /// <summary>
    /// Called when SelectPartStory
    /// </summary>
    /// <param name="command">The command which contains the parameter</param>
    public virtual void SelectPartStoryExecuted(SelectPartStoryCommand command)
    {
    }
    
    /// <summary>
    /// Called when LoadPartStory
    /// </summary>
    /// <param name="command">The command which contains the parameter</param>
    public virtual void LoadPartStoryExecuted(LoadPartStoryCommand command)
    {
    }
    
    /// <summary>
    /// Called when UserStory is changed
    /// </summary>
    /// <param name="arg1">The new value for UserStory</param>
    public virtual void UserStoryChanged(UserUnlockStory arg1)
    {
    }
    
    /// <summary>
    /// Called when IsViewed is changed
    /// </summary>
    /// <param name="arg1">The new value for IsViewed</param>
    public virtual void IsViewedChanged(bool arg1)
    {
    }
    
    /// <summary>
    /// Called when CurrentStory is changed
    /// </summary>
    /// <param name="arg1">The new value for CurrentStory</param>
    public virtual void CurrentStoryChanged(StoryViewModel arg1)
    {
    }
    
    /// <summary>
    /// Called when IsUnlocked is changed
    /// </summary>
    /// <param name="arg1">The new value for IsUnlocked</param>
    public virtual void IsUnlockedChanged(bool arg1)
    {
    }
    
    /// <summary>
    /// This function is called to create the view for the Stories collection. Override this to customize
    /// the view creation for Stories
    /// </summary>
    /// <param name="viewModel">The view model that the view will be created for</param>
    /// <returns>The view that represents the view model for the Stories collection</returns>
    public virtual ViewBase StoriesCreateView(ViewModel viewModel)
    {
        return this.InstantiateView(viewModel);
    }
    
    /// <summary>
    /// Called when Stories is added
    /// </summary>
    /// <param name="view">The view that was added</param>
    public virtual void StoriesAdded(ViewBase view)
    {
    }
    
    /// <summary>
    /// Called when Stories is removed
    /// </summary>
    /// <param name="view">The view that was removed</param>
    public virtual void StoriesRemoved(ViewBase view)
    {
    }
    
    public virtual void ExecuteSelectPartStory(StoryViewModel arg)
    {
        PartStory.SelectPartStory.OnNext(new SelectPartStoryCommand() {Sender = this.PartStory, Argument = arg});
    }
    
    public virtual void ExecuteLoadPartStory()
    {
        PartStory.LoadPartStory.OnNext(new LoadPartStoryCommand() {Sender = this.PartStory, });
    }
}
