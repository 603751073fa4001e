/*
 * Base view that connects a CharacterStoryListViewModel to the scene. InitializeViewModel first
 * seeds the view model from inspector fields. Bind then subscribes this view's virtual hooks to
 * the view model's properties, its four commands and its two child collections, and the Execute
 * methods push new commands back into the view model. Both InitializeViewModel and Bind cast the
 * attached model to CharacterStoryListViewModel, so they rely on it being that type. The hooks are
 * empty or return the default child view, leaving subclasses to fill them in, and each Bind flag
 * switches off one subscription without touching the others.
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


public class CharacterStoryListViewBase : ViewBase {
    
    /// <summary>
    /// Seed value that InitializeViewModel copies into the view model's Category. It is hidden from
    /// the default inspector but still serialized.
    /// </summary>
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public MasterHeroCategory _Category;
    
    /// <summary>
    /// A view, not a view model. InitializeViewModel asks ViewService for that view's view model
    /// and keeps it only if it is a StoryViewModel; otherwise CurrentStory is set to null.
    /// </summary>
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public ViewBase _CurrentStory;
    
    /// <summary>
    /// Resolved the same way as _CurrentStory, but the result is kept only when it is a
    /// CharacterStoryViewModel.
    /// </summary>
    [SerializeField()]
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    public ViewBase _CurrentCharacter;
    
    /// <summary>
    /// Passed unchanged as the third argument of the CurrentStory BindProperty call.
    /// FormerlySerializedAs lets values saved under the old lower-case field name still load into
    /// this field.
    /// </summary>
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("CurrentStory")]
    [FormerlySerializedAs("_CurrentStoryonlyWhenChanged")]
    protected bool _CurrentStoryOnlyWhenChanged = false;
    
    [SerializeField()]
    [UFGroup("CurrentCharacter")]
    [HideInInspector()]
    [FormerlySerializedAs("_CurrentCharacteronlyWhenChanged")]
    protected bool _CurrentCharacterOnlyWhenChanged = false;
    
    /// <summary>
    /// Parent transform handed to the Characters collection binding, together with
    /// _CharactersViewFirst.
    /// </summary>
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("Characters")]
    [FormerlySerializedAs("_Charactersparent")]
    protected Transform _CharactersParent;
    
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("Characters")]
    [FormerlySerializedAs("_CharactersviewFirst")]
    protected bool _CharactersViewFirst = false;
    
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("Category")]
    [FormerlySerializedAs("_CategoryonlyWhenChanged")]
    protected bool _CategoryOnlyWhenChanged = false;
    
    [SerializeField()]
    [FormerlySerializedAs("_Storiesparent")]
    [UFGroup("Stories")]
    [HideInInspector()]
    protected Transform _StoriesParent;
    
    [HideInInspector()]
    [SerializeField()]
    [FormerlySerializedAs("_StoriesviewFirst")]
    [UFGroup("Stories")]
    protected bool _StoriesViewFirst = false;
    
    /// <summary>
    /// When one of these public flags is false, Bind skips the single subscription of the matching
    /// name. Unity serializes public fields, so the choice is saved with the object.
    /// </summary>
    [HideInInspector()]
    [UFToggleGroup("CollectRewardCharacterStory")]
    public bool _BindCollectRewardCharacterStory = true;
    
    [HideInInspector()]
    [UFToggleGroup("CurrentStory")]
    public bool _BindCurrentStory = true;
    
    [HideInInspector()]
    [UFToggleGroup("CurrentCharacter")]
    public bool _BindCurrentCharacter = true;
    
    [HideInInspector()]
    [UFToggleGroup("ShowStoryRewardReceived")]
    public bool _BindShowStoryRewardReceived = true;
    
    [HideInInspector()]
    [UFToggleGroup("LoadCharacterStoryList")]
    public bool _BindLoadCharacterStoryList = true;
    
    [HideInInspector()]
    [UFToggleGroup("Characters")]
    public bool _BindCharacters = true;
    
    [HideInInspector()]
    [UFToggleGroup("Category")]
    public bool _BindCategory = true;
    
    [HideInInspector()]
    [UFToggleGroup("ViewCharacterStory")]
    public bool _BindViewCharacterStory = true;
    
    [HideInInspector()]
    [UFToggleGroup("Stories")]
    public bool _BindStories = true;
    
    /// <summary>
    /// This is the default identifier for this specific view.  The IViewResolvers use this value when taking your ViewModels and trying to find the appropriate View.
    /// </summary>
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    /// <summary>
    /// Declares the view model type this view expects. The casts in InitializeViewModel and
    /// CharacterStoryList rely on the attached model being this type.
    /// </summary>
    public override Type ViewModelType {
        get {
            return typeof(CharacterStoryListViewModel);
        }
    }
    
    /// <summary>
    /// The ViewModel instance for CharacterStoryList
    /// </summary>
    public CharacterStoryListViewModel CharacterStoryList {
        get {
            // A direct cast: a null view model stays null, but a view model of any other type
            // throws InvalidCastException.
            return ((CharacterStoryListViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        // Direct cast, so a model of the wrong type throws here, before any field is copied.
        CharacterStoryListViewModel vmCasted = ((CharacterStoryListViewModel)(model));
        vmCasted.Category = this._Category;
        // The null check keeps ViewService from being called without a view. The as-cast turns a
        // fetched view model of the wrong type into null instead of throwing.
        vmCasted.CurrentStory = (this._CurrentStory == null ? null : ViewService.FetchViewModel(this._CurrentStory) as StoryViewModel);
        vmCasted.CurrentCharacter = (this._CurrentCharacter == null ? null : ViewService.FetchViewModel(this._CurrentCharacter) as CharacterStoryViewModel);
    }
    
    public override void Bind() {
        // Calls base.Bind first, then adds one subscription for each enabled flag. Every block
        // dereferences CharacterStoryList, so Bind throws NullReferenceException if no view model
        // is attached.
        base.Bind();
        if ((this._BindCollectRewardCharacterStory == true)) {
            // Routes each execution of the view model's CollectRewardCharacterStory command to
            // CollectRewardCharacterStoryExecuted.
            this.BindCommandExecuted<CollectRewardCharacterStoryCommand>(this.CharacterStoryList.CollectRewardCharacterStory, this.CollectRewardCharacterStoryExecuted);
        }
        if ((this._BindCurrentStory == true)) {
            this.BindProperty(this.CharacterStoryList.CurrentStoryProperty, this.CurrentStoryChanged, _CurrentStoryOnlyWhenChanged);
        }
        if ((this._BindCurrentCharacter == true)) {
            this.BindProperty(this.CharacterStoryList.CurrentCharacterProperty, this.CurrentCharacterChanged, _CurrentCharacterOnlyWhenChanged);
        }
        if ((this._BindShowStoryRewardReceived == true)) {
            this.BindCommandExecuted<ShowStoryRewardReceivedCommand>(this.CharacterStoryList.ShowStoryRewardReceived, this.ShowStoryRewardReceivedExecuted);
        }
        if ((this._BindLoadCharacterStoryList == true)) {
            this.BindCommandExecuted<LoadCharacterStoryListCommand>(this.CharacterStoryList.LoadCharacterStoryList, this.LoadCharacterStoryListExecuted);
        }
        if ((this._BindCharacters == true)) {
            // Each Characters item gets a child view from CharactersCreateView under
            // _CharactersParent. CharactersAdded and CharactersRemoved are the hooks passed for
            // the collection's changes.
            this.BindToViewCollection(this.CharacterStoryList.Characters, this.CharactersCreateView, this.CharactersAdded, this.CharactersRemoved, this._CharactersParent, this._CharactersViewFirst);
        }
        if ((this._BindCategory == true)) {
            this.BindProperty(this.CharacterStoryList.CategoryProperty, this.CategoryChanged, _CategoryOnlyWhenChanged);
        }
        if ((this._BindViewCharacterStory == true)) {
            this.BindCommandExecuted<ViewCharacterStoryCommand>(this.CharacterStoryList.ViewCharacterStory, this.ViewCharacterStoryExecuted);
        }
        if ((this._BindStories == true)) {
            // Same pattern as Characters, using the Stories hooks, parent and view-first flag.
            this.BindToViewCollection(this.CharacterStoryList.Stories, this.StoriesCreateView, this.StoriesAdded, this.StoriesRemoved, this._StoriesParent, this._StoriesViewFirst);
        }
    }
    
    public virtual void CollectRewardCharacterStoryExecuted(CollectRewardCharacterStoryCommand command) {
    }
    
    public virtual void CurrentStoryChanged(StoryViewModel arg1) {
    }
    
    public virtual void CurrentCharacterChanged(CharacterStoryViewModel arg1) {
    }
    
    public virtual void ShowStoryRewardReceivedExecuted(ShowStoryRewardReceivedCommand command) {
    }
    
    public virtual void LoadCharacterStoryListExecuted(LoadCharacterStoryListCommand command) {
    }
    
    /// <summary>
    /// By default, hands the item view model to the framework's InstantiateView. Override this to
    /// build the child view another way.
    /// </summary>
    public virtual ViewBase CharactersCreateView(ViewModel viewModel) {
        return base.InstantiateView(viewModel);
    }
    
    public virtual void CharactersAdded(ViewBase view) {
    }
    
    public virtual void CharactersRemoved(ViewBase view) {
    }
    
    public virtual void CategoryChanged(MasterHeroCategory arg1) {
    }
    
    public virtual void ViewCharacterStoryExecuted(ViewCharacterStoryCommand command) {
    }
    
    public virtual ViewBase StoriesCreateView(ViewModel viewModel) {
        return base.InstantiateView(viewModel);
    }
    
    public virtual void StoriesAdded(ViewBase view) {
    }
    
    public virtual void StoriesRemoved(ViewBase view) {
    }
    
    public virtual void ExecuteViewCharacterStory() {
        // Builds a new command with the list view model as Sender and pushes it through OnNext, so
        // every subscriber to ViewCharacterStory receives it, including ViewCharacterStoryExecuted
        // when that binding is on.
        this.CharacterStoryList.ViewCharacterStory.OnNext(new ViewCharacterStoryCommand() {
            Sender = this.CharacterStoryList,
        });
    }
    
    public virtual void ExecuteCollectRewardCharacterStory() {
        // Each call sends a separate command instance, so two calls mean two deliveries to
        // subscribers.
        this.CharacterStoryList.CollectRewardCharacterStory.OnNext(new CollectRewardCharacterStoryCommand() {
            Sender = this.CharacterStoryList,
        });
    }
    
    public virtual void ExecuteLoadCharacterStoryList() {
        // Sender is set to the list view model so that whoever receives the command can tell which
        // list asked for the load.
        this.CharacterStoryList.LoadCharacterStoryList.OnNext(new LoadCharacterStoryListCommand() {
            Sender = this.CharacterStoryList,
        });
    }
    
    public virtual void ExecuteShowStoryRewardReceived() {
        // Same construction as the other Execute methods, pushed into ShowStoryRewardReceived.
        this.CharacterStoryList.ShowStoryRewardReceived.OnNext(new ShowStoryRewardReceivedCommand() {
            Sender = this.CharacterStoryList,
        });
    }
}
