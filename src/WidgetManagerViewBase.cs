/*
 * Binds a Unity view to a WidgetManagerViewModel through uFrame MVVM, seeding the location, screen
 * type and a linked status bar view model from hidden inspector fields. Bind subscribes the
 * LoadWidget command and the StatusBar property, each behind a _Bind flag, and the Execute methods
 * send LoadWidget and LoadWidgetDone commands with the model as Sender.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using UnityEngine.UI;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using uFrame.Attributes;

public class WidgetManagerViewBase : uFrame.MVVM.Views.ViewBase {
    
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public LocationType _LocationType;
    
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public System.Type _ScreenType;

    /// <summary>
    /// Holds another view, not a model; InitializeViewModel resolves it into that view's model.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public uFrame.MVVM.Views.ViewBase _StatusBar;

    [uFrame.MVVM.Attributes.UFGroup("StatusBar")]
    [SerializeField]
    [HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_StatusBaronlyWhenChanged")]
    protected bool _StatusBarOnlyWhenChanged;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("LoadWidget")]
    [HideInInspector]
    public bool _BindLoadWidget = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("StatusBar")]
    [HideInInspector]
    public bool _BindStatusBar = true;
    
    /// <summary>
    /// Uses a fixed identifier, "WidgetManager", instead of the base value.
    /// </summary>
    public override string DefaultIdentifier {
        get {
            return "WidgetManager";
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(WidgetManagerViewModel);
        }
    }
    
    /// <summary>
    /// Casts the bound model; it throws if a different model type is bound.
    /// </summary>
    public WidgetManagerViewModel WidgetManager {
        get {
            return ((WidgetManagerViewModel)(this.ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        WidgetManagerViewModel casted = ((WidgetManagerViewModel)(model));
        casted.LocationType = this._LocationType;
        casted.ScreenType = this._ScreenType;
        // A missing view gives null; a view whose model is not a StatusBarViewModel also gives
        // null, because of the "as" cast.
        casted.StatusBar = ((this._StatusBar == null) ? null : ViewService.FetchViewModel(this._StatusBar) as StatusBarViewModel);
    }
    
    /// <summary>
    /// LoadWidgetDone is not bound here; it is only sent through ExecuteLoadWidgetDone.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (this._BindLoadWidget) {
            ViewBindings.BindCommandExecuted(this, this.WidgetManager.LoadWidget, this.LoadWidgetExecuted);
        }

        if (this._BindStatusBar) {
            ViewBindings.BindProperty(this, this.WidgetManager.StatusBarProperty, this.StatusBarChanged, _StatusBarOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// Empty hooks for subclasses, called only when their bindings are enabled.
    /// </summary>
    public virtual void LoadWidgetExecuted(LoadWidgetCommand command) {
    }
    
    public virtual void StatusBarChanged(StatusBarViewModel arg1) {
    }
    
    /// <summary>
    /// Pushes a new command onto the model's stream, with the model as Sender.
    /// </summary>
    public virtual void ExecuteLoadWidgetDone() {
        this.WidgetManager.LoadWidgetDone.OnNext(new LoadWidgetDoneCommand() {
                    Sender = this.WidgetManager,});
    }
    
    public virtual void ExecuteLoadWidget() {
        this.WidgetManager.LoadWidget.OnNext(new LoadWidgetCommand() {
                    Sender = this.WidgetManager,});
    }
}
