/*
 * Backs one day button of a dungeon schedule. Four inspector values seed a
 * DungeonScheduleDayButtonViewModel, and changes to two of its properties, Current and Time, go to
 * overridable hooks. ExecuteOnClick publishes the model's OnClick command. The
 * _DungeonSchedulePopup field holds another view, whose view model is fetched so the button model
 * holds a reference to the popup's view model.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Attributes;


public class DungeonScheduleDayButtonViewBase : ViewBase {
    
    [UnityEngine.SerializeField()]
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    public long _Time;
    
    [UnityEngine.SerializeField()]
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    public int _Properties;
    
    [UnityEngine.SerializeField()]
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    public bool _Current;
    
    /// <summary>
    /// Any ViewBase can be assigned, but the model only gets a popup if this view's fetched view
    /// model is a DungeonSchedulePopupViewModel.
    /// </summary>
    [UnityEngine.SerializeField()]
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    public ViewBase _DungeonSchedulePopup;
    
    [UnityEngine.SerializeField()]
    [UFGroup("Current")]
    [global::UnityEngine.Serialization.FormerlySerializedAs("_CurrentonlyWhenChanged")]
    [UnityEngine.HideInInspector()]
    protected bool _CurrentOnlyWhenChanged;
    
    [UFGroup("Time")]
    [global::UnityEngine.Serialization.FormerlySerializedAs("_TimeonlyWhenChanged")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    protected bool _TimeOnlyWhenChanged;
    
    [UFToggleGroup("Current")]
    [UnityEngine.HideInInspector()]
    public bool _BindCurrent = true;
    
    [UFToggleGroup("Time")]
    [UnityEngine.HideInInspector()]
    public bool _BindTime = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(DungeonScheduleDayButtonViewModel);
        }
    }
    
    public DungeonScheduleDayButtonViewModel DungeonScheduleDayButton {
        get {
            return ((DungeonScheduleDayButtonViewModel)(this.ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        DungeonScheduleDayButtonViewModel ViewModel = ((DungeonScheduleDayButtonViewModel)(model));
        ViewModel.Time = this._Time;
        ViewModel.Properties = this._Properties;
        ViewModel.Current = this._Current;
        // There are three cases. No view assigned gives null. A view whose model is a
        // DungeonSchedulePopupViewModel gives that model. A view with any other model also gives
        // null, because 'as' fails softly instead of throwing.
        ViewModel.DungeonSchedulePopup = this._DungeonSchedulePopup == null ? null : ViewService.FetchViewModel(this._DungeonSchedulePopup) as DungeonSchedulePopupViewModel;
    }
    
    public override void Bind() {
        base.Bind();
        // Properties and DungeonSchedulePopup are set at initialization but never bound; only
        // changes to Current and Time reach hooks.
        if ((this._BindCurrent == true)) {
            ViewBindings.BindProperty(this, this.DungeonScheduleDayButton.CurrentProperty, this.CurrentChanged, this._CurrentOnlyWhenChanged);
        }
        if ((this._BindTime == true)) {
            ViewBindings.BindProperty(this, this.DungeonScheduleDayButton.TimeProperty, this.TimeChanged, this._TimeOnlyWhenChanged);
        }
    }
    
    public virtual void CurrentChanged(bool arg1) {
    }
    
    public virtual void TimeChanged(long arg1) {
    }
    
    /// <summary>
    /// Publishes an OnClickCommand whose only set field is Sender, the button's model.
    /// </summary>
    public virtual void ExecuteOnClick() {
        this.DungeonScheduleDayButton.OnClick.OnNext(new OnClickCommand(){
            Sender = this.DungeonScheduleDayButton,
        });
    }
}
