/*
 * Base view for one CharacterStoryViewModel. Six inspector fields seed IsUnlocked, IsSelect,
 * IsViewed, Properties, UserStory and CurrentStory before binding. Bind then subscribes empty
 * virtual hooks to five of those properties and to the Stories collection; Properties is seeded
 * but not bound here. Two Execute methods send LoadCharacterStory and SelectCharacterStory
 * commands with this view model as Sender. Subclasses override the hooks, and each Bind flag
 * disables one subscription.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UniRx;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using UnityEngine.Serialization;


public class CharacterStoryViewBase : ViewBase {
    
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public bool _IsUnlocked = false;
    
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public bool _IsSelect = false;
    
    [SerializeField()]
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    public bool _IsViewed = false;
    
    /// <summary>
    /// Copied into the view model's Properties. Unlike the other seeded values, no block in Bind
    /// observes it.
    /// </summary>
    [UFGroup("View Model Properties")]
    [SerializeField()]
    [HideInInspector()]
    public bool _Properties = false;
    
    [SerializeField()]
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    public UserUnlockStory _UserStory;
    
    /// <summary>
    /// A view whose view model is fetched through ViewService. A null field, or a view model that
    /// is not a StoryViewModel, leaves CurrentStory null.
    /// </summary>
    [SerializeField()]
    [HideInInspector()]
    [UFGroup("View Model Properties")]
    public ViewBase _CurrentStory;
    
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("CurrentStory")]
    [FormerlySerializedAs("_CurrentStoryonlyWhenChanged")]
    protected bool _CurrentStoryOnlyWhenChanged = false;
    
    [SerializeField()]
    [UFGroup("UserStory")]
    [HideInInspector()]
    [FormerlySerializedAs("_UserStoryonlyWhenChanged")]
    protected bool _UserStoryOnlyWhenChanged = false;
    
    [SerializeField()]
    [FormerlySerializedAs("_IsUnlockedonlyWhenChanged")]
    [HideInInspector()]
    [UFGroup("IsUnlocked")]
    protected bool _IsUnlockedOnlyWhenChanged = false;
    
    [FormerlySerializedAs("_IsSelectonlyWhenChanged")]
    [UFGroup("IsSelect")]
    [SerializeField()]
    [HideInInspector()]
    protected bool _IsSelectOnlyWhenChanged = false;
    
    /// <summary>
    /// Parent transform for the child views created for Stories, handed to BindToViewCollection
    /// with _StoriesViewFirst.
    /// </summary>
    [SerializeField()]
    [HideInInspector()]
    [FormerlySerializedAs("_Storiesparent")]
    [UFGroup("Stories")]
    protected Transform _StoriesParent;
    
    [HideInInspector()]
    [UFGroup("Stories")]
    [SerializeField()]
    [FormerlySerializedAs("_StoriesviewFirst")]
    protected bool _StoriesViewFirst = false;
    
    [SerializeField()]
    [HideInInspector()]
    [UFGroup("IsViewed")]
    [FormerlySerializedAs("_IsViewedonlyWhenChanged")]
    protected bool _IsViewedOnlyWhenChanged = false;
    
    [HideInInspector()]
    [UFToggleGroup("CurrentStory")]
    public bool _BindCurrentStory = true;
    
    [HideInInspector()]
    [UFToggleGroup("UserStory")]
    public bool _BindUserStory = true;
    
    [HideInInspector()]
    [UFToggleGroup("IsUnlocked")]
    public bool _BindIsUnlocked = true;
    
    [HideInInspector()]
    [UFToggleGroup("IsSelect")]
    public bool _BindIsSelect = true;
    
    [HideInInspector()]
    [UFToggleGroup("Stories")]
    public bool _BindStories = true;
    
    [HideInInspector()]
    [UFToggleGroup("IsViewed")]
    public bool _BindIsViewed = true;
    
    /// <summary>
    /// This is the default identifier for this specific view.  The IViewResolvers use this value when taking your ViewModels and trying to find the appropriate View.
    /// </summary>
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(CharacterStoryViewModel);
        }
    }
    
    /// <summary>
    /// The ViewModel instance for CharacterStory
    /// </summary>
    public CharacterStoryViewModel CharacterStory {
        get {
            // A direct cast: null passes through, and any other view model type throws
            // InvalidCastException.
            return ((CharacterStoryViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        // The three bools, Properties and UserStory are copied directly. Only CurrentStory needs a
        // lookup, because the inspector holds a view rather than a view model.
        CharacterStoryViewModel vmCasted = ((CharacterStoryViewModel)(model));
        vmCasted.IsUnlocked = this._IsUnlocked;
        vmCasted.IsSelect = this._IsSelect;
        vmCasted.IsViewed = this._IsViewed;
        vmCasted.Properties = this._Properties;
        vmCasted.UserStory = this._UserStory;
        vmCasted.CurrentStory = (this._CurrentStory == null ? null : ViewService.FetchViewModel(this._CurrentStory) as StoryViewModel);
    }
    
    public override void Bind() {
        // Subscriptions are added in a fixed order, CurrentStory first and IsViewed last. Each one
        // reads CharacterStory, so a view model must already be attached.
        base.Bind();
        if ((this._BindCurrentStory == true)) {
            this.BindProperty(this.CharacterStory.CurrentStoryProperty, this.CurrentStoryChanged, _CurrentStoryOnlyWhenChanged);
        }
        if ((this._BindUserStory == true)) {
            this.BindProperty(this.CharacterStory.UserStoryProperty, this.UserStoryChanged, _UserStoryOnlyWhenChanged);
        }
        if ((this._BindIsUnlocked == true)) {
            this.BindProperty(this.CharacterStory.IsUnlockedProperty, this.IsUnlockedChanged, _IsUnlockedOnlyWhenChanged);
        }
        if ((this._BindIsSelect == true)) {
            this.BindProperty(this.CharacterStory.IsSelectProperty, this.IsSelectChanged, _IsSelectOnlyWhenChanged);
        }
        if ((this._BindStories == true)) {
            // Stories items become child views under _StoriesParent through StoriesCreateView.
            // StoriesAdded and StoriesRemoved are the hooks passed for changes.
            this.BindToViewCollection(this.CharacterStory.Stories, this.StoriesCreateView, this.StoriesAdded, this.StoriesRemoved, this._StoriesParent, this._StoriesViewFirst);
        }
        if ((this._BindIsViewed == true)) {
            this.BindProperty(this.CharacterStory.IsViewedProperty, this.IsViewedChanged, _IsViewedOnlyWhenChanged);
        }
    }
    
    public virtual void CurrentStoryChanged(StoryViewModel arg1) {
    }
    
    public virtual void UserStoryChanged(UserUnlockStory arg1) {
    }
    
    public virtual void IsUnlockedChanged(bool arg1) {
    }
    
    public virtual void IsSelectChanged(bool arg1) {
    }
    
    /// <summary>
    /// By default, hands the story view model to the framework's InstantiateView.
    /// </summary>
    public virtual ViewBase StoriesCreateView(ViewModel viewModel) {
        return base.InstantiateView(viewModel);
    }
    
    public virtual void StoriesAdded(ViewBase view) {
    }
    
    public virtual void StoriesRemoved(ViewBase view) {
    }
    
    public virtual void IsViewedChanged(bool arg1) {
    }
    
    public virtual void ExecuteLoadCharacterStory() {
        // Sends a new LoadCharacterStory command with this item's view model as Sender.
        this.CharacterStory.LoadCharacterStory.OnNext(new LoadCharacterStoryCommand() {
            Sender = this.CharacterStory,
        });
    }
    
    public virtual void ExecuteSelectCharacterStory() {
        // Because Sender is this item's view model, a handler receiving the command can tell which
        // CharacterStoryViewModel sent the selection.
        this.CharacterStory.SelectCharacterStory.OnNext(new SelectCharacterStoryCommand() {
            Sender = this.CharacterStory,
        });
    }
}
