/*
 * Generated base view model for one day button of the dungeon schedule. It holds observable Time
 * (long), Properties (int) and Current (bool) values, a DungeonSchedulePopupViewModel reference,
 * and a parameterless OnClick command signal. Bind runs the framework's Bind and then creates the
 * signal and the four property wrappers. The plain accessors and ExecuteOnClick dereference those,
 * so they need Bind first. FillCommands exposes OnClick, and FillProperties registers the four
 * properties, flagging the view-model-valued one differently from the scalars.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using System.Collections.Generic;
using UniRx;
using UniRx.Triggers;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;



public class DungeonScheduleDayButtonViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
    
    private uFrame.MVVM.ViewModels.P<long> _TimeProperty;
    
    private uFrame.MVVM.ViewModels.P<int> _PropertiesProperty;
    
    private uFrame.MVVM.ViewModels.P<bool> _CurrentProperty;
    
    /// <summary>
    /// The only property whose value is another view model rather than a plain value.
    /// </summary>
    private uFrame.MVVM.ViewModels.P<DungeonSchedulePopupViewModel> _DungeonSchedulePopupProperty;
    
    private uFrame.MVVM.ViewModels.Signal<OnClickCommand> _OnClick;
    
    public DungeonScheduleDayButtonViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual uFrame.MVVM.ViewModels.P<long> TimeProperty {
        get {
            return _TimeProperty;
        }
        set {
            _TimeProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<int> PropertiesProperty {
        get {
            return _PropertiesProperty;
        }
        set {
            _PropertiesProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<bool> CurrentProperty {
        get {
            return _CurrentProperty;
        }
        set {
            _CurrentProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<DungeonSchedulePopupViewModel> DungeonSchedulePopupProperty {
        get {
            return _DungeonSchedulePopupProperty;
        }
        set {
            _DungeonSchedulePopupProperty = value;
        }
    }
    
    /// <summary>
    /// Like the other plain accessors, this reads and writes the wrapper's Value and throws before
    /// Bind creates the wrapper.
    /// </summary>
    public virtual long Time {
        get {
            return TimeProperty.Value;
        }
        set {
            TimeProperty.Value = value;
        }
    }
    
    public virtual int Properties {
        get {
            return PropertiesProperty.Value;
        }
        set {
            PropertiesProperty.Value = value;
        }
    }
    
    public virtual bool Current {
        get {
            return CurrentProperty.Value;
        }
        set {
            CurrentProperty.Value = value;
        }
    }
    
    public virtual DungeonSchedulePopupViewModel DungeonSchedulePopup {
        get {
            return DungeonSchedulePopupProperty.Value;
        }
        set {
            DungeonSchedulePopupProperty.Value = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<OnClickCommand> OnClick {
        get {
            return _OnClick;
        }
        set {
            _OnClick = value;
        }
    }
    
    /// <summary>
    /// Each wrapper is newly created here, so a repeated Bind replaces them and earlier subscribers
    /// stay attached to the discarded objects.
    /// </summary>
    public override void Bind() {
        base.Bind();
        OnClick = new uFrame.MVVM.ViewModels.Signal<OnClickCommand>(this);
        // Each name string matches the name of its plain accessor.
        _TimeProperty = new uFrame.MVVM.ViewModels.P<long>(this, "Time");
        _PropertiesProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Properties");
        _CurrentProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "Current");
        _DungeonSchedulePopupProperty = new uFrame.MVVM.ViewModels.P<DungeonSchedulePopupViewModel>(this, "DungeonSchedulePopup");
    }
    
    /// <summary>
    /// Every call sends a new OnClickCommand and passes no argument.
    /// </summary>
    public virtual void ExecuteOnClick() {
        this.OnClick.OnNext(new OnClickCommand());
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        // typeof(void) records that OnClick takes no argument.
        list.Add(new ViewModelCommandInfo("OnClick", OnClick) { ParameterType = typeof (void) });
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_TimeProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_PropertiesProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CurrentProperty, false, false, false, false));
        // Only this entry sets the first flag to true, and it is the only property holding a view
        // model.
        list.Add(new ViewModelPropertyInfo(_DungeonSchedulePopupProperty, true, false, false, false));
    }
}
