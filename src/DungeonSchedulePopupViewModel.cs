/*
 * Holds the state of a dungeon schedule popup: a reactive current-day selection, three reactive
 * collections (day buttons, normal rows and event rows) and four command signals for closing,
 * loading a day, choosing the current day and showing. Bind must run first, since it creates every
 * signal, property and collection; until then the fields are null and the value accessors throw.
 * Each Execute method wraps its argument in a new command object and pushes it through the
 * matching signal. FillCommands and FillProperties register those same instances with the base
 * view model by name and parameter type, and the derived class only forwards its id.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.IOC;
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using UnityEngine.Events;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

public class DungeonSchedulePopupViewModelBase : ViewModel {
    /// <summary>
    /// Backing field for the selected day button. It stays null until Bind, and the
    /// CurrentDayButton accessors read through it.
    /// </summary>
    private P<DungeonScheduleDayButtonViewModel> _CurrentDayButtonProperty;
    
    private ModelCollection<DungeonScheduleDayButtonViewModel> _ListButton;
    
    private ModelCollection<DungeonScheduleRowViewModel> _ListNormal;
    
    private ModelCollection<DungeonScheduleRowViewModel> _ListEvent;
    
    private Signal<CloseCommand> _Close;
    
    private Signal<LoadDayCommand> _LoadDay;
    
    private Signal<SetCurrentDayButtonCommand> _SetCurrentDayButton;
    
    private Signal<OnShowCommand> _OnShow;
    
    public DungeonSchedulePopupViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual P<DungeonScheduleDayButtonViewModel> CurrentDayButtonProperty {
        get {
            return _CurrentDayButtonProperty;
        }
        set {
            // Replacing the whole property object leaves anything still holding the old instance
            // attached to the old one.
            _CurrentDayButtonProperty = value;
        }
    }
    
    /// <summary>
    /// Reads and writes go through the property object's Value, so the selection can change while
    /// the same P instance stays in place. This throws while CurrentDayButtonProperty is unset.
    /// </summary>
    public virtual DungeonScheduleDayButtonViewModel CurrentDayButton {
        get {
            return CurrentDayButtonProperty.Value;
        }
        set {
            CurrentDayButtonProperty.Value = value;
        }
    }
    
    public virtual ModelCollection<DungeonScheduleDayButtonViewModel> ListButton {
        get {
            return _ListButton;
        }
        set {
            _ListButton = value;
        }
    }
    
    public virtual ModelCollection<DungeonScheduleRowViewModel> ListNormal {
        get {
            return _ListNormal;
        }
        set {
            _ListNormal = value;
        }
    }
    
    public virtual ModelCollection<DungeonScheduleRowViewModel> ListEvent {
        get {
            return _ListEvent;
        }
        set {
            _ListEvent = value;
        }
    }
    
    public virtual Signal<CloseCommand> Close {
        get {
            return _Close;
        }
        set {
            _Close = value;
        }
    }
    
    public virtual Signal<LoadDayCommand> LoadDay {
        get {
            return _LoadDay;
        }
        set {
            _LoadDay = value;
        }
    }
    
    public virtual Signal<SetCurrentDayButtonCommand> SetCurrentDayButton {
        get {
            return _SetCurrentDayButton;
        }
        set {
            _SetCurrentDayButton = value;
        }
    }
    
    public virtual Signal<OnShowCommand> OnShow {
        get {
            return _OnShow;
        }
        set {
            _OnShow = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        this.Close = new Signal<CloseCommand>(this);
        this.LoadDay = new Signal<LoadDayCommand>(this);
        this.SetCurrentDayButton = new Signal<SetCurrentDayButtonCommand>(this);
        this.OnShow = new Signal<OnShowCommand>(this);
        // Each name passed here repeats the plain accessor's name, for example "CurrentDayButton"
        // for the value behind CurrentDayButtonProperty.
        _CurrentDayButtonProperty = new P<DungeonScheduleDayButtonViewModel>(this, "CurrentDayButton");
        _ListButton = new ModelCollection<DungeonScheduleDayButtonViewModel>(this, "ListButton");
        _ListNormal = new ModelCollection<DungeonScheduleRowViewModel>(this, "ListNormal");
        _ListEvent = new ModelCollection<DungeonScheduleRowViewModel>(this, "ListEvent");
    }
    
    public virtual void ExecuteClose() {
        this.Close.OnNext(new CloseCommand());
    }
    
    /// <summary>
    /// Example: ExecuteLoadDay(3) emits one LoadDayCommand whose Argument is 3. The long matches
    /// the ParameterType registered for LoadDay.
    /// </summary>
    public virtual void ExecuteLoadDay(long argument) {
        this.LoadDay.OnNext(new LoadDayCommand() {
                    Argument = argument});
    }
    
    /// <summary>
    /// The button is passed as given, null included. No check makes sure it is a member of
    /// ListButton.
    /// </summary>
    public virtual void ExecuteSetCurrentDayButton(DungeonScheduleDayButtonViewModel argument) {
        this.SetCurrentDayButton.OnNext(new SetCurrentDayButtonCommand() {
                    Argument = argument});
    }
    
    public virtual void ExecuteOnShow() {
        this.OnShow.OnNext(new OnShowCommand());
    }
    
    /// <summary>
    /// Reads the signal properties at call time, so it registers the instances made by Bind. Called
    /// before Bind, it would add null signals.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("Close", Close) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("LoadDay", LoadDay) {
                    ParameterType = typeof(long)});
        list.Add(new ViewModelCommandInfo("SetCurrentDayButton", SetCurrentDayButton) {
                    ParameterType = typeof(DungeonScheduleDayButtonViewModel)});
        list.Add(new ViewModelCommandInfo("OnShow", OnShow) {
                    ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // The single property gets the flags true, false, false, false, while the three
        // collections get true, true, false, false. The second flag is the only one that differs.
        list.Add(new ViewModelPropertyInfo(_CurrentDayButtonProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ListButton, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_ListNormal, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_ListEvent, true, true, false, false));
    }
}
// Code based ViewModel for DungeonSchedulePopup
public class DungeonSchedulePopupViewModel : DungeonSchedulePopupViewModelBase {
    
    public DungeonSchedulePopupViewModel(string id) : 
            base(id) {
    }
}
