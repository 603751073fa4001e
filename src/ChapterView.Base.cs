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
/// This is the base class for pages that contain ChapterViewModel
/// </summary>
public partial class ChapterViewBase : ViewBase
{
    
    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public bool _IsSelect = false;
    
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public MasterDocumentary _Documentary;
    
    [UFGroup("Documentary")]
    [FormerlySerializedAs("_DocumentaryonlyWhenChanged")]
    [HideInInspector]
    [SerializeField]
    protected bool _DocumentaryOnlyWhenChanged = false;
    
    [UFGroup("IsSelect")]
    [SerializeField]
    [FormerlySerializedAs("_IsSelectonlyWhenChanged")]
    [HideInInspector]
    protected bool _IsSelectOnlyWhenChanged = false;
    
    /// <summary>
    /// If this is true then the SelectThisChapter handler will be bound on Bind
    /// </summary>
    [UFToggleGroup("SelectThisChapter")]
    [HideInInspector]
    public bool _BindSelectThisChapter = true;
    
    /// <summary>
    /// If this is true then the Documentary handler will be bound on Bind
    /// </summary>
    [UFToggleGroup("Documentary")]
    [HideInInspector]
    public bool _BindDocumentary = true;
    
    /// <summary>
    /// If this is true then the IsSelect handler will be bound on Bind
    /// </summary>
    [UFToggleGroup("IsSelect")]
    [HideInInspector]
    public bool _BindIsSelect = true;
    
    /// <summary>
    /// The default identifier for Chapter's
    /// </summary>
    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }
    
    /// <summary>
    /// The model type for the Chapter view
    /// </summary>
    public override Type ViewModelType
    {
        get
        {
            return typeof(ChapterViewModel);
        }
    }
    
    public ChapterViewModel Chapter
    {
        get
        {
            // A direct cast, so a view model of the wrong type throws here.
            return (ChapterViewModel)this.ViewModelObject;
        }
    }
    
    /// <summary>
    /// Initializes the ViewModel, this is useful if we have a view model that is set in the inspector
    /// </summary>
    /// <param name="model">The model.</param>
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        var casted = (ChapterViewModel)model;
        // Inspector values overwrite whatever the model held before.
        casted.IsSelect = this._IsSelect;
        casted.Documentary = this._Documentary;
    }
    
    /// <summary>
    /// This method will bind the properties, and commands to the instance methods on this instance
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        if (this._BindSelectThisChapter)
        {
            this.BindCommandExecuted(Chapter.SelectThisChapter, this.SelectThisChapterExecuted);
        }
        if (this._BindDocumentary)
        {
            this.BindProperty(Chapter.DocumentaryProperty, this.DocumentaryChanged, this._DocumentaryOnlyWhenChanged);
        }
        if (this._BindIsSelect)
        {
            // With OnlyWhenChanged off, the handler may also run for the starting value.
            this.BindProperty(Chapter.IsSelectProperty, this.IsSelectChanged, this._IsSelectOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// Called when SelectThisChapter
    /// </summary>
    /// <param name="command">The command which contains the parameter</param>
    public virtual void SelectThisChapterExecuted(SelectThisChapterCommand command)
    {
    }
    
    /// <summary>
    /// Called when Documentary is changed
    /// </summary>
    /// <param name="arg1">The new value for Documentary</param>
    public virtual void DocumentaryChanged(MasterDocumentary arg1)
    {
    }
    
    /// <summary>
    /// Called when IsSelect is changed
    /// </summary>
    /// <param name="arg1">The new value for IsSelect</param>
    public virtual void IsSelectChanged(bool arg1)
    {
    }
    
    public virtual void ExecuteSelectThisChapter()
    {
        // Sender carries the chapter model, so a single handler can serve every chapter.
        Chapter.SelectThisChapter.OnNext(new SelectThisChapterCommand() {Sender = this.Chapter, });
    }
}
