/*
 * Models the widget manager: its location type, current screen type and a nested
 * StatusBarViewModel as observable properties, plus LoadWidget and LoadWidgetDone commands. Bind
 * creates them, and FillProperties registers StatusBar with the element flag used for
 * view-model-valued properties. WidgetManagerViewModel adds plain bookkeeping fields and
 * SetCustomTitle, which forwards a title to the nested status bar.
 */
using System;
using uFrame.MVVM.ViewModels;
using UnityEngine;


public class WidgetManagerViewModelBase : ViewModel
{
    private P<LocationType> _LocationTypeProperty;
    private P<System.Type> _ScreenTypeProperty;
    /// <summary>
    /// Holds a view model instead of a plain value.
    /// </summary>
    private P<StatusBarViewModel> _StatusBarProperty;
    private Signal<LoadWidgetDoneCommand> _LoadWidgetDone;
    private Signal<LoadWidgetCommand> _LoadWidget;

    public WidgetManagerViewModelBase(string id): base(id)
    {
    }

    public virtual P<LocationType> LocationTypeProperty
    {
        get { return _LocationTypeProperty; }
        set
        {
                _LocationTypeProperty = value; 
        }
    }
    public virtual P<System.Type> ScreenTypeProperty
    {
        get { return _ScreenTypeProperty; }
        set
        {
                _ScreenTypeProperty = value; 
        }
    }
    public virtual P<StatusBarViewModel> StatusBarProperty
    {
        get { return _StatusBarProperty; }
        set
        {
                _StatusBarProperty = value; 
        }
    }

    public virtual LocationType LocationType
    {
        get { return LocationTypeProperty.Value; }
        set { LocationTypeProperty.Value = value; }
    }
    public virtual System.Type ScreenType
    {
        get { return ScreenTypeProperty.Value; }
        set { ScreenTypeProperty.Value = value; }
    }
    public virtual StatusBarViewModel StatusBar
    {
        get { return StatusBarProperty.Value; }
        set { StatusBarProperty.Value = value; }
    }


    public virtual Signal<LoadWidgetDoneCommand> LoadWidgetDone
    {
        get { return _LoadWidgetDone; }
        set
        {
                _LoadWidgetDone = value; 
        }
    }
    public virtual Signal<LoadWidgetCommand> LoadWidget
    {
        get { return _LoadWidget; }
        set
        {
                _LoadWidget = value; 
        }
    }


    public override void Bind()
    {
        base.Bind();
        // Signals go through virtual setters and properties through fields, so only overrides of
        // the signal setters run during Bind.
        LoadWidgetDone = new Signal<LoadWidgetDoneCommand>(this);
        LoadWidget = new Signal<LoadWidgetCommand>(this);
        _LocationTypeProperty = new P<LocationType>(this,"LocationType");
        _ScreenTypeProperty = new P<System.Type>(this,"ScreenType");
        _StatusBarProperty = new P<StatusBarViewModel>(this,"StatusBar");
    }

    /// <summary>
    /// Pushes an empty LoadWidgetDoneCommand; LoadWidget and LoadWidgetDone are two independent
    /// signals that handlers subscribe to separately.
    /// </summary>
    public virtual void ExecuteLoadWidgetDone()
    {
        LoadWidgetDone.OnNext(new LoadWidgetDoneCommand()
        {
         
        });    
    }
    public virtual void ExecuteLoadWidget()
    {
        LoadWidget.OnNext(new LoadWidgetCommand()
        {
         
        });    
    }

    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);        
        list.Add(new ViewModelCommandInfo("LoadWidgetDone", LoadWidgetDone)
        {
            ParameterType = typeof (void)
        });
        list.Add(new ViewModelCommandInfo("LoadWidget", LoadWidget)
        {
            ParameterType = typeof (void)
        });
    }

    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_LocationTypeProperty, false, false,
            true, false));
        list.Add(new ViewModelPropertyInfo(_ScreenTypeProperty, false, false,
            false, false));
        // The first flag is true because StatusBar's value is a view model, making it an element
        // property; LocationType instead sets the enum flag.
        list.Add(new ViewModelPropertyInfo(_StatusBarProperty, true, false,
            false, false));
    }

    
}

public class WidgetManagerViewModel : WidgetManagerViewModelBase {
    /// <summary>
    /// Plain fields, not P&lt;T&gt; properties: they are absent from FillProperties and changing
    /// them raises no notification. HasSequenceTask here is separate from the observable
    /// HasSequenceTask on StatusBarViewModel.
    /// </summary>
    public int NumberLoading;
    public Type CurrentType;
    public bool HasSequenceTask;
    public bool IsInit;
    public IDisposable Disposable;

    public WidgetManagerViewModel(string id): base(id)
    {
    }
    /// <summary>
    /// Reads StatusBar through StatusBarProperty, so calling this before Bind throws; with no
    /// status bar assigned the title is silently dropped.
    /// </summary>
    public void SetCustomTitle(string title)
    {
        if (StatusBar != null)
        {
            // Writes the plain CustomTitle field, so unlike setting Title this raises no property
            // change.
            StatusBar.CustomTitle = title;
        }
    }

}
