/*
 * Defines the view model for the scenario story menu: a collection of ChapterViewModel entries,
 * the chapter currently chosen, and two parameterless commands. Bind creates both signals, the
 * property and the collection, so the backing fields and the CurrentChapter accessor can't be used
 * until Bind has run. Each Execute method pushes a new command into its signal. FillCommands and
 * FillProperties report the same members for default view mapping.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;
/// <summary>
/// View Model for the SenarioStoryMenuViewModel
/// </summary>
public partial class SenarioStoryMenuViewModelBase : ViewModel
{
    
    private P<ChapterViewModel> _CurrentChapterProperty;
    
    private ModelCollection<ChapterViewModel> _Chapters;
    
    private Signal<ShowChapterStoryCommand> _ShowChapterStory;
    
    private Signal<LoadSenarioMenuCommand> _LoadSenarioMenu;
    
    public SenarioStoryMenuViewModelBase(string id) : 
            base(id)
    {
    }
    
    public virtual P<ChapterViewModel> CurrentChapterProperty
    {
        get
        {
            return _CurrentChapterProperty;
        }
        set
        {
            _CurrentChapterProperty = value;
        }
    }
    
    /// <summary>
    /// Reads and writes pass through CurrentChapterProperty.Value, so a chapter set here reaches
    /// whatever is bound to the property; nothing here checks that the chapter belongs to Chapters.
    /// </summary>
    public virtual ChapterViewModel CurrentChapter
    {
        get
        {
            return CurrentChapterProperty.Value;
        }
        set
        {
            CurrentChapterProperty.Value = value;
        }
    }
    
    public virtual ModelCollection<ChapterViewModel> Chapters
    {
        get
        {
            return _Chapters;
        }
        set
        {
            _Chapters = value;
        }
    }
    
    public virtual Signal<ShowChapterStoryCommand> ShowChapterStory
    {
        get
        {
            return _ShowChapterStory;
        }
        set
        {
            _ShowChapterStory = value;
        }
    }
    
    public virtual Signal<LoadSenarioMenuCommand> LoadSenarioMenu
    {
        get
        {
            return _LoadSenarioMenu;
        }
        set
        {
            _LoadSenarioMenu = value;
        }
    }
    
    /// <summary>
    /// This method will bind the properties, and commands to the instance methods on this instance
    /// </summary>
    public override void Bind()
    {
        // base.Bind runs before these members are created. Every later line replaces its field
        // with a new object, so a second call discards earlier subscribers and the contents of
        // Chapters.
        base.Bind();
        ShowChapterStory = new Signal<ShowChapterStoryCommand>(this);
        LoadSenarioMenu = new Signal<LoadSenarioMenuCommand>(this);
        _CurrentChapterProperty = new P<ChapterViewModel>(this, "CurrentChapter");
        _Chapters = new ModelCollection<ChapterViewModel>(this, "Chapters");
    }
    
    /// <summary>
    /// Both Execute methods send a command with default fields; no argument or sender is set.
    /// </summary>
    public virtual void ExecuteShowChapterStory()
    {
        ShowChapterStory.OnNext(new ShowChapterStoryCommand());
    }
    
    public virtual void ExecuteLoadSenarioMenu()
    {
        LoadSenarioMenu.OnNext(new LoadSenarioMenuCommand());
    }
    
    /// <summary>
    /// Fills the commands on this view model, this can be used for default view mapping
    /// </summary>
    /// <param name="list">The list.</param>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("ShowChapterStory", ShowChapterStory) {ParameterType = typeof(void), });
        list.Add(new ViewModelCommandInfo("LoadSenarioMenu", LoadSenarioMenu) {ParameterType = typeof(void), });
    }
    
    /// <summary>
    /// Fills the properties on this view model, this can be used for default view mapping
    /// </summary>
    /// <param name="list">The list.</param>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // CurrentChapter and Chapters both hold view models, so both pass true as the first flag;
        // only the collection also passes true as the second flag.
        list.Add(new ViewModelPropertyInfo(_CurrentChapterProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_Chapters, true, true, false, false));
    }
}
/// <summary>
/// ViewModel Implementation for SenarioStoryMenuViewModel
/// </summary>
public  partial class SenarioStoryMenuViewModel : SenarioStoryMenuViewModelBase
{
    
    /// <summary>
    /// Holds an IDisposable handle with the view model so that the code which set it can dispose it
    /// later; it is null until assigned.
    /// </summary>
    public System.IDisposable ReloadDisposable;
    
    /// <summary>
    /// Callback kept on the view model; it is null until assigned, so callers must check it before
    /// invoking it.
    /// </summary>
    public System.Action onCloseAction;
    
    public SenarioStoryMenuViewModel(string id) : 
            base(id)
    {
    }
}
