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
/// This is the base class for pages that contain SenarioStoryMenuViewModel
/// </summary>
public partial class SenarioStoryMenuViewBase : ViewBase
{
    
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public ViewBase _CurrentChapter;
    
    [FormerlySerializedAs("_CurrentChapteronlyWhenChanged")]
    [UFGroup("CurrentChapter")]
    [SerializeField]
    [HideInInspector]
    protected bool _CurrentChapterOnlyWhenChanged = false;
    
    [FormerlySerializedAs("_Chaptersparent")]
    [UFGroup("Chapters")]
    [SerializeField]
    [HideInInspector]
    protected UnityEngine.Transform _ChaptersParent;
    
    [FormerlySerializedAs("_ChaptersviewFirst")]
    [UFGroup("Chapters")]
    [SerializeField]
    [HideInInspector]
    protected bool _ChaptersViewFirst;
    
    /// <summary>
    /// If this is true then the CurrentChapter handler will be bound on Bind
    /// </summary>
    [UFToggleGroup("CurrentChapter")]
    [HideInInspector]
    public bool _BindCurrentChapter = true;
    
    /// <summary>
    /// If this is true then the Chapters collection will be bound on Bind
    /// </summary>
    [UFToggleGroup("Chapters")]
    [HideInInspector]
    public bool _BindChapters = true;
    
    /// <summary>
    /// If this is true then the ShowChapterStory handler will be bound on Bind
    /// </summary>
    [UFToggleGroup("ShowChapterStory")]
    [HideInInspector]
    public bool _BindShowChapterStory = true;
    
    /// <summary>
    /// If this is true then the LoadSenarioMenu handler will be bound on Bind
    /// </summary>
    [UFToggleGroup("LoadSenarioMenu")]
    [HideInInspector]
    public bool _BindLoadSenarioMenu = true;
    
    /// <summary>
    /// The default identifier for SenarioStoryMenu's
    /// </summary>
    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }
    
    /// <summary>
    /// The model type for the SenarioStoryMenu view
    /// </summary>
    public override Type ViewModelType
    {
        get
        {
            return typeof(SenarioStoryMenuViewModel);
        }
    }
    
    public SenarioStoryMenuViewModel SenarioStoryMenu
    {
        get
        {
            return (SenarioStoryMenuViewModel)this.ViewModelObject;
        }
    }
    
    /// <summary>
    /// Initializes the ViewModel, this is useful if we have a view model that is set in the inspector
    /// </summary>
    /// <param name="model">The model.</param>
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        var casted = (SenarioStoryMenuViewModel)model;
        casted.CurrentChapter = this._CurrentChapter == null ? null : (ViewService.FetchViewModel(this._CurrentChapter) as ChapterViewModel);
    }
    
    /// <summary>
    /// This method will bind the properties, and commands to the instance methods on this instance
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        if (this._BindCurrentChapter)
        {
            this.BindProperty(SenarioStoryMenu.CurrentChapterProperty, this.CurrentChapterChanged, this._CurrentChapterOnlyWhenChanged);
        }
        if (this._BindChapters)
        {
            this.BindToViewCollection<ChapterViewModel>(SenarioStoryMenu.Chapters, this.ChaptersCreateView, this.ChaptersAdded, this.ChaptersRemoved, _ChaptersParent, _ChaptersViewFirst);
        }
        if (this._BindShowChapterStory)
        {
            this.BindCommandExecuted(SenarioStoryMenu.ShowChapterStory, this.ShowChapterStoryExecuted);
        }
        if (this._BindLoadSenarioMenu)
        {
            this.BindCommandExecuted(SenarioStoryMenu.LoadSenarioMenu, this.LoadSenarioMenuExecuted);
        }
    }
    
    /// <summary>
    /// Called when CurrentChapter is changed
    /// </summary>
    /// <param name="arg1">The new value for CurrentChapter</param>
    public virtual void CurrentChapterChanged(ChapterViewModel arg1)
    {
    }
    
    /// <summary>
    /// This function is called to create the view for the Chapters collection. Override this to customize
    /// the view creation for Chapters
    /// </summary>
    /// <param name="viewModel">The view model that the view will be created for</param>
    /// <returns>The view that represents the view model for the Chapters collection</returns>
    public virtual ViewBase ChaptersCreateView(ViewModel viewModel)
    {
        return this.InstantiateView(viewModel);
    }
    
    /// <summary>
    /// Called when Chapters is added
    /// </summary>
    /// <param name="view">The view that was added</param>
    public virtual void ChaptersAdded(ViewBase view)
    {
    }
    
    /// <summary>
    /// Called when Chapters is removed
    /// </summary>
    /// <param name="view">The view that was removed</param>
    public virtual void ChaptersRemoved(ViewBase view)
    {
    }
    
    /// <summary>
    /// Called when ShowChapterStory
    /// </summary>
    /// <param name="command">The command which contains the parameter</param>
    public virtual void ShowChapterStoryExecuted(ShowChapterStoryCommand command)
    {
    }
    
    /// <summary>
    /// Called when LoadSenarioMenu
    /// </summary>
    /// <param name="command">The command which contains the parameter</param>
    public virtual void LoadSenarioMenuExecuted(LoadSenarioMenuCommand command)
    {
    }
    
    public virtual void ExecuteShowChapterStory()
    {
        SenarioStoryMenu.ShowChapterStory.OnNext(new ShowChapterStoryCommand() {Sender = this.SenarioStoryMenu, });
    }
    
    public virtual void ExecuteLoadSenarioMenu()
    {
        SenarioStoryMenu.LoadSenarioMenu.OnNext(new LoadSenarioMenuCommand() {Sender = this.SenarioStoryMenu, });
    }
}
