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
/// This is the base class for pages that contain ChapterStoryMenuViewModel
/// </summary>
public partial class ChapterStoryMenuViewBase : ViewBase
{
    
    /// <summary>
    /// Set in the inspector; turned into a view model in InitializeViewModel.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public ViewBase _CurrentPart;
    
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public MasterDocumentary _Documentary;
    
    /// <summary>
    /// FormerlySerializedAs keeps the values already saved under the old field name.
    /// </summary>
    [FormerlySerializedAs("_DocumentaryonlyWhenChanged")]
    [HideInInspector]
    [UFGroup("Documentary")]
    [SerializeField]
    protected bool _DocumentaryOnlyWhenChanged = false;
    
    [FormerlySerializedAs("_CurrentPartonlyWhenChanged")]
    [UFGroup("CurrentPart")]
    [SerializeField]
    [HideInInspector]
    protected bool _CurrentPartOnlyWhenChanged = false;
    
    /// <summary>
    /// Parent transform for the part views created from the Parts collection.
    /// </summary>
    [FormerlySerializedAs("_Partsparent")]
    [UFGroup("Parts")]
    [SerializeField]
    [HideInInspector]
    protected UnityEngine.Transform _PartsParent;
    
    /// <summary>
    /// Passed to BindToViewCollection to choose between existing child views and the model's items
    /// as the source.
    /// </summary>
    [FormerlySerializedAs("_PartsviewFirst")]
    [UFGroup("Parts")]
    [SerializeField]
    [HideInInspector]
    protected bool _PartsViewFirst;
    
    /// <summary>
    /// If this is true then the Documentary handler will be bound on Bind
    /// </summary>
    [HideInInspector]
    [UFToggleGroup("Documentary")]
    public bool _BindDocumentary = true;
    
    /// <summary>
    /// If this is true then the CurrentPart handler will be bound on Bind
    /// </summary>
    [UFToggleGroup("CurrentPart")]
    [HideInInspector]
    public bool _BindCurrentPart = true;
    
    /// <summary>
    /// If this is true then the ShowNextPartStory handler will be bound on Bind
    /// </summary>
    [HideInInspector]
    [UFToggleGroup("ShowNextPartStory")]
    public bool _BindShowNextPartStory = true;
    
    /// <summary>
    /// If this is true then the ViewChapterStory handler will be bound on Bind
    /// </summary>
    [HideInInspector]
    [UFToggleGroup("ViewChapterStory")]
    public bool _BindViewChapterStory = true;
    
    /// <summary>
    /// If this is true then the LoadChapterStoryMenu handler will be bound on Bind
    /// </summary>
    [HideInInspector]
    [UFToggleGroup("LoadChapterStoryMenu")]
    public bool _BindLoadChapterStoryMenu = true;
    
    /// <summary>
    /// If this is true then the Parts collection will be bound on Bind
    /// </summary>
    [UFToggleGroup("Parts")]
    [HideInInspector]
    public bool _BindParts = true;
    
    /// <summary>
    /// If this is true then the AskForNextPartStory handler will be bound on Bind
    /// </summary>
    [UFToggleGroup("AskForNextPartStory")]
    [HideInInspector]
    public bool _BindAskForNextPartStory = true;
    
    /// <summary>
    /// The default identifier for ChapterStoryMenu's
    /// </summary>
    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }
    
    /// <summary>
    /// The model type for the ChapterStoryMenu view
    /// </summary>
    public override Type ViewModelType
    {
        get
        {
            return typeof(ChapterStoryMenuViewModel);
        }
    }
    
    public ChapterStoryMenuViewModel ChapterStoryMenu
    {
        get
        {
            // A direct cast, so it throws if a view model of another type is bound.
            return (ChapterStoryMenuViewModel)this.ViewModelObject;
        }
    }
    
    /// <summary>
    /// Initializes the ViewModel, this is useful if we have a view model that is set in the inspector
    /// </summary>
    /// <param name="model">The model.</param>
    protected override void InitializeViewModel(ViewModel model)
    {
        // The base runs first, then the inspector values are copied onto the model.
        base.InitializeViewModel(model);
        var casted = (ChapterStoryMenuViewModel)model;
        // A missing view gives a null part; a view whose model is not a PartStoryViewModel also
        // gives null because of the "as" cast.
        casted.CurrentPart = this._CurrentPart == null ? null : (ViewService.FetchViewModel(this._CurrentPart) as PartStoryViewModel);
        casted.Documentary = this._Documentary;
    }
    
    /// <summary>
    /// This method will bind the properties, and commands to the instance methods on this instance
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        // Each binding is made only if its toggle is on and the matching model member already
        // exists, which the model's Bind ensures.
        if (this._BindDocumentary)
        {
            // The last argument limits calls to real changes when the OnlyWhenChanged toggle is
            // set.
            this.BindProperty(ChapterStoryMenu.DocumentaryProperty, this.DocumentaryChanged, this._DocumentaryOnlyWhenChanged);
        }
        if (this._BindCurrentPart)
        {
            this.BindProperty(ChapterStoryMenu.CurrentPartProperty, this.CurrentPartChanged, this._CurrentPartOnlyWhenChanged);
        }
        if (this._BindShowNextPartStory)
        {
            this.BindCommandExecuted(ChapterStoryMenu.ShowNextPartStory, this.ShowNextPartStoryExecuted);
        }
        if (this._BindViewChapterStory)
        {
            this.BindCommandExecuted(ChapterStoryMenu.ViewChapterStory, this.ViewChapterStoryExecuted);
        }
        if (this._BindLoadChapterStoryMenu)
        {
            this.BindCommandExecuted(ChapterStoryMenu.LoadChapterStoryMenu, this.LoadChapterStoryMenuExecuted);
        }
        if (this._BindParts)
        {
            // The view creates, adds and removes one child view per PartStoryViewModel in Parts.
            this.BindToViewCollection<PartStoryViewModel>(ChapterStoryMenu.Parts, this.PartsCreateView, this.PartsAdded, this.PartsRemoved, _PartsParent, _PartsViewFirst);
        }
        if (this._BindAskForNextPartStory)
        {
            this.BindCommandExecuted(ChapterStoryMenu.AskForNextPartStory, this.AskForNextPartStoryExecuted);
        }
    }
    
    /// <summary>
    /// Called when Documentary is changed
    /// </summary>
    /// <param name="arg1">The new value for Documentary</param>
    public virtual void DocumentaryChanged(MasterDocumentary arg1)
    {
    }
    
    /// <summary>
    /// Called when CurrentPart is changed
    /// </summary>
    /// <param name="arg1">The new value for CurrentPart</param>
    public virtual void CurrentPartChanged(PartStoryViewModel arg1)
    {
    }
    
    /// <summary>
    /// Called when ShowNextPartStory
    /// </summary>
    /// <param name="command">The command which contains the parameter</param>
    public virtual void ShowNextPartStoryExecuted(ShowNextPartStoryCommand command)
    {
    }
    
    /// <summary>
    /// Called when ViewChapterStory
    /// </summary>
    /// <param name="command">The command which contains the parameter</param>
    public virtual void ViewChapterStoryExecuted(ViewChapterStoryCommand command)
    {
    }
    
    /// <summary>
    /// Called when LoadChapterStoryMenu
    /// </summary>
    /// <param name="command">The command which contains the parameter</param>
    public virtual void LoadChapterStoryMenuExecuted(LoadChapterStoryMenuCommand command)
    {
    }
    
    /// <summary>
    /// This function is called to create the view for the Parts collection. Override this to customize
    /// the view creation for Parts
    /// </summary>
    /// <param name="viewModel">The view model that the view will be created for</param>
    /// <returns>The view that represents the view model for the Parts collection</returns>
    public virtual ViewBase PartsCreateView(ViewModel viewModel)
    {
        // Override this to pick another prefab; the default builds the view from the view model.
        return this.InstantiateView(viewModel);
    }
    
    /// <summary>
    /// Called when Parts is added
    /// </summary>
    /// <param name="view">The view that was added</param>
    public virtual void PartsAdded(ViewBase view)
    {
    }
    
    /// <summary>
    /// Called when Parts is removed
    /// </summary>
    /// <param name="view">The view that was removed</param>
    public virtual void PartsRemoved(ViewBase view)
    {
    }
    
    /// <summary>
    /// Called when AskForNextPartStory
    /// </summary>
    /// <param name="command">The command which contains the parameter</param>
    public virtual void AskForNextPartStoryExecuted(AskForNextPartStoryCommand command)
    {
    }
    
    public virtual void ExecuteLoadChapterStoryMenu()
    {
        // Sender is set to this view's model so handlers know which menu sent the command.
        ChapterStoryMenu.LoadChapterStoryMenu.OnNext(new LoadChapterStoryMenuCommand() {Sender = this.ChapterStoryMenu, });
    }
    
    public virtual void ExecuteShowNextPartStory()
    {
        ChapterStoryMenu.ShowNextPartStory.OnNext(new ShowNextPartStoryCommand() {Sender = this.ChapterStoryMenu, });
    }
    
    public virtual void ExecuteAskForNextPartStory()
    {
        // Behaves like the other Execute methods; only the signal and the command type change.
        ChapterStoryMenu.AskForNextPartStory.OnNext(new AskForNextPartStoryCommand() {Sender = this.ChapterStoryMenu, });
    }
    
    public virtual void ExecuteViewChapterStory()
    {
        ChapterStoryMenu.ViewChapterStory.OnNext(new ViewChapterStoryCommand() {Sender = this.ChapterStoryMenu, });
    }
}
