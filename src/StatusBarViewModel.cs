/*
 * Models the status bar: six observable properties for its state (title, location, screen type,
 * quest and lock flags) and nine parameterless commands the UI can fire. Bind must run first,
 * since it creates every signal and property; until then the accessors and Execute methods
 * dereference null. Each Execute method builds an empty command object and pushes it through its
 * signal with OnNext, and FillCommands and FillProperties publish the signals and properties to
 * uFrame under fixed names. StatusBarViewModel adds a CustomTitle field that is not observable.
 */
using System;
using uFrame.MVVM.ViewModels;
using UnityEngine;


public class StatusBarViewModelBase : ViewModel
{
    /// <summary>
    /// Backing fields for the observable state; they are assigned only in Bind or through the
    /// matching virtual setters.
    /// </summary>
    private P<bool> _HasSequenceTaskProperty;
    private P<bool> _IsLockStatusBarProperty;
    private P<LocationType> _LocationTypeProperty;
    private P<Type> _ScreenTypeProperty;
    private P<bool> _ShowQuestProperty;
    private P<string> _TitleProperty;
    /// <summary>
    /// Command signals; each stays null until Bind assigns it.
    /// </summary>
    private Signal<OpenSettingCommand> _OpenSetting;
    private Signal<OpenChatCommand> _OpenChat;
    private Signal<OpenTimeManagerCommand> _OpenTimeManager;
    private Signal<OpenQuestNewbieCommand> _OpenQuestNewbie;
    private Signal<OpenPassBonusCommand> _OpenPassBonus;
    private Signal<CloseQuestNewbieCommand> _CloseQuestNewbie;
    private Signal<RefreshStatusBarCommand> _RefreshStatusBar;
    private Signal<ClickBackStatusBarCommand> _ClickBackStatusBar;
    private Signal<ReloadDataCommand> _ReloadData;

    public StatusBarViewModelBase(string id): base(id)
    {
    }

    /// <summary>
    /// Setting this replaces the P&lt;bool&gt; object itself rather than its value; use
    /// HasSequenceTask to change the value.
    /// </summary>
    public virtual P<bool> HasSequenceTaskProperty
    {
        get { return _HasSequenceTaskProperty; }
        set
        {
                _HasSequenceTaskProperty = value; 
        }
    }
    public virtual P<bool> IsLockStatusBarProperty
    {
        get { return _IsLockStatusBarProperty; }
        set
        {
                _IsLockStatusBarProperty = value; 
        }
    }
    public virtual P<LocationType> LocationTypeProperty
    {
        get { return _LocationTypeProperty; }
        set
        {
                _LocationTypeProperty = value; 
        }
    }
    /// <summary>
    /// Holds a System.Type value rather than an object of that type.
    /// </summary>
    public virtual P<Type> ScreenTypeProperty
    {
        get { return _ScreenTypeProperty; }
        set
        {
                _ScreenTypeProperty = value; 
        }
    }
    public virtual P<bool> ShowQuestProperty
    {
        get { return _ShowQuestProperty; }
        set
        {
                _ShowQuestProperty = value; 
        }
    }
    public virtual P<string> TitleProperty
    {
        get { return _TitleProperty; }
        set
        {
                _TitleProperty = value; 
        }
    }

    /// <summary>
    /// Thin wrapper over HasSequenceTaskProperty.Value; assigning here changes the value inside the
    /// existing observable instead of replacing the observable.
    /// </summary>
    public virtual bool HasSequenceTask
    {
        get { return HasSequenceTaskProperty.Value; }
        set { HasSequenceTaskProperty.Value = value; }
    }
    public virtual bool IsLockStatusBar
    {
        get { return IsLockStatusBarProperty.Value; }
        set { IsLockStatusBarProperty.Value = value; }
    }
    public virtual LocationType LocationType
    {
        get { return LocationTypeProperty.Value; }
        set { LocationTypeProperty.Value = value; }
    }
    public virtual Type ScreenType
    {
        get { return ScreenTypeProperty.Value; }
        set { ScreenTypeProperty.Value = value; }
    }
    public virtual bool ShowQuest
    {
        get { return ShowQuestProperty.Value; }
        set { ShowQuestProperty.Value = value; }
    }
    public virtual string Title
    {
        get { return TitleProperty.Value; }
        set { TitleProperty.Value = value; }
    }


    /// <summary>
    /// The setter is virtual and is the path Bind uses to install the signal, so an override of it
    /// sees the new signal at bind time.
    /// </summary>
    public virtual Signal<OpenSettingCommand> OpenSetting
    {
        get { return _OpenSetting; }
        set
        {
                _OpenSetting = value; 
        }
    }
    public virtual Signal<OpenChatCommand> OpenChat
    {
        get { return _OpenChat; }
        set
        {
                _OpenChat = value; 
        }
    }
    public virtual Signal<OpenTimeManagerCommand> OpenTimeManager
    {
        get { return _OpenTimeManager; }
        set
        {
                _OpenTimeManager = value; 
        }
    }
    public virtual Signal<OpenQuestNewbieCommand> OpenQuestNewbie
    {
        get { return _OpenQuestNewbie; }
        set
        {
                _OpenQuestNewbie = value; 
        }
    }
    public virtual Signal<OpenPassBonusCommand> OpenPassBonus
    {
        get { return _OpenPassBonus; }
        set
        {
                _OpenPassBonus = value; 
        }
    }
    public virtual Signal<CloseQuestNewbieCommand> CloseQuestNewbie
    {
        get { return _CloseQuestNewbie; }
        set
        {
                _CloseQuestNewbie = value; 
        }
    }
    public virtual Signal<RefreshStatusBarCommand> RefreshStatusBar
    {
        get { return _RefreshStatusBar; }
        set
        {
                _RefreshStatusBar = value; 
        }
    }
    public virtual Signal<ClickBackStatusBarCommand> ClickBackStatusBar
    {
        get { return _ClickBackStatusBar; }
        set
        {
                _ClickBackStatusBar = value; 
        }
    }
    public virtual Signal<ReloadDataCommand> ReloadData
    {
        get { return _ReloadData; }
        set
        {
                _ReloadData = value; 
        }
    }


    /// <summary>
    /// Signals are assigned through their virtual setters while properties go straight to the
    /// backing fields, so a subclass overriding a property setter such as TitleProperty is not
    /// called here, but one overriding a signal setter is.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        // Passing this ties each signal to this model.
        OpenSetting = new Signal<OpenSettingCommand>(this);
        OpenChat = new Signal<OpenChatCommand>(this);
        OpenTimeManager = new Signal<OpenTimeManagerCommand>(this);
        OpenQuestNewbie = new Signal<OpenQuestNewbieCommand>(this);
        OpenPassBonus = new Signal<OpenPassBonusCommand>(this);
        CloseQuestNewbie = new Signal<CloseQuestNewbieCommand>(this);
        RefreshStatusBar = new Signal<RefreshStatusBarCommand>(this);
        ClickBackStatusBar = new Signal<ClickBackStatusBarCommand>(this);
        ReloadData = new Signal<ReloadDataCommand>(this);
        // The name given to each P<T> identifies the property and matches its accessor, for
        // example "HasSequenceTask".
        _HasSequenceTaskProperty = new P<bool>(this,"HasSequenceTask");
        _IsLockStatusBarProperty = new P<bool>(this,"IsLockStatusBar");
        _LocationTypeProperty = new P<LocationType>(this,"LocationType");
        _ScreenTypeProperty = new P<Type>(this,"ScreenType");
        _ShowQuestProperty = new P<bool>(this,"ShowQuest");
        _TitleProperty = new P<string>(this,"Title");
    }

    /// <summary>
    /// Raises OpenSetting with a fresh OpenSettingCommand whose fields are all left at defaults;
    /// throws NullReferenceException if called before Bind.
    /// </summary>
    public virtual void ExecuteOpenSetting()
    {
        OpenSetting.OnNext(new OpenSettingCommand()
        {
         
        });    
    }
    public virtual void ExecuteOpenChat()
    {
        OpenChat.OnNext(new OpenChatCommand()
        {
         
        });    
    }
    public virtual void ExecuteOpenTimeManager()
    {
        OpenTimeManager.OnNext(new OpenTimeManagerCommand()
        {
         
        });    
    }
    /// <summary>
    /// Opening and closing the newbie quest go through separate signals, so a handler subscribed to
    /// OpenQuestNewbie does not receive the close command.
    /// </summary>
    public virtual void ExecuteOpenQuestNewbie()
    {
        OpenQuestNewbie.OnNext(new OpenQuestNewbieCommand()
        {
         
        });    
    }
    public virtual void ExecuteOpenPassBonus()
    {
        OpenPassBonus.OnNext(new OpenPassBonusCommand()
        {
         
        });    
    }
    public virtual void ExecuteCloseQuestNewbie()
    {
        CloseQuestNewbie.OnNext(new CloseQuestNewbieCommand()
        {
         
        });    
    }
    /// <summary>
    /// Every call sends a new command object, so two calls produce two separate commands rather
    /// than one reused instance.
    /// </summary>
    public virtual void ExecuteRefreshStatusBar()
    {
        RefreshStatusBar.OnNext(new RefreshStatusBarCommand()
        {
         
        });    
    }
    public virtual void ExecuteClickBackStatusBar()
    {
        ClickBackStatusBar.OnNext(new ClickBackStatusBarCommand()
        {
         
        });    
    }
    public virtual void ExecuteReloadData()
    {
        ReloadData.OnNext(new ReloadDataCommand()
        {
         
        });    
    }

    /// <summary>
    /// Command entries follow the base entries in declaration order; each name string pairs a
    /// signal with its command name, and ParameterType typeof(void) marks it as taking no argument.
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);        
        list.Add(new ViewModelCommandInfo("OpenSetting", OpenSetting)
        {
            ParameterType = typeof (void)
        });
        list.Add(new ViewModelCommandInfo("OpenChat", OpenChat)
        {
            ParameterType = typeof (void)
        });
        list.Add(new ViewModelCommandInfo("OpenTimeManager", OpenTimeManager)
        {
            ParameterType = typeof (void)
        });
        list.Add(new ViewModelCommandInfo("OpenQuestNewbie", OpenQuestNewbie)
        {
            ParameterType = typeof (void)
        });
        list.Add(new ViewModelCommandInfo("OpenPassBonus", OpenPassBonus)
        {
            ParameterType = typeof (void)
        });
        list.Add(new ViewModelCommandInfo("CloseQuestNewbie", CloseQuestNewbie)
        {
            ParameterType = typeof (void)
        });
        list.Add(new ViewModelCommandInfo("RefreshStatusBar", RefreshStatusBar)
        {
            ParameterType = typeof (void)
        });
        list.Add(new ViewModelCommandInfo("ClickBackStatusBar", ClickBackStatusBar)
        {
            ParameterType = typeof (void)
        });
        list.Add(new ViewModelCommandInfo("ReloadData", ReloadData)
        {
            ParameterType = typeof (void)
        });
    }

    /// <summary>
    /// Properties are registered after the base class's entries, in the same order as the fields.
    /// </summary>
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_HasSequenceTaskProperty, false, false,
            false, false));
        list.Add(new ViewModelPropertyInfo(_IsLockStatusBarProperty, false, false,
            false, false));
        // Only LocationType sets the third flag, marking it as an enum; the others register as
        // plain values.
        list.Add(new ViewModelPropertyInfo(_LocationTypeProperty, false, false,
            true, false));
        list.Add(new ViewModelPropertyInfo(_ScreenTypeProperty, false, false,
            false, false));
        list.Add(new ViewModelPropertyInfo(_ShowQuestProperty, false, false,
            false, false));
        list.Add(new ViewModelPropertyInfo(_TitleProperty, false, false,
            false, false));
    }

    
}

/// <summary>
/// Concrete status bar model; everything observable comes from the base.
/// </summary>
public class StatusBarViewModel : StatusBarViewModelBase {
    /// <summary>
    /// Plain field, not a P&lt;T&gt;, so assigning it raises no property change and it is not in
    /// FillProperties; WidgetManagerViewModel.SetCustomTitle writes it.
    /// </summary>
    public string CustomTitle;

    public StatusBarViewModel(string id): base(id)
    {
    }

}
