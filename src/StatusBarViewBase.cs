/*
 * Binds a Unity view to a StatusBarViewModel through uFrame MVVM. Hidden inspector fields seed the
 * model in InitializeViewModel. Bind subscribes empty virtual handlers that subclasses override,
 * and the Execute methods push new commands onto the model's command streams with the model as
 * Sender. Each _Bind flag can switch off one subscription, and each OnlyWhenChanged flag is passed
 * to BindProperty for its property.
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


public class StatusBarViewBase : uFrame.MVVM.Views.ViewBase {
    
    /// <summary>
    /// Seed values serialized on the view and copied once into the model by InitializeViewModel.
    /// </summary>
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [HideInInspector]
    public bool _HasSequenceTask;
    
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [HideInInspector]
    public bool _IsLockStatusBar;
    
    /// <summary>
    /// LocationType is only seeded; Bind neither binds it nor calls a handler for it.
    /// </summary>
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [HideInInspector]
    public LocationType _LocationType;

    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public System.Type _ScreenType;
    
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [HideInInspector]
    public bool _ShowQuest;
    
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [HideInInspector]
    public string _Title;

    /// <summary>
    /// Per-property flags passed as the last argument of BindProperty; FormerlySerializedAs keeps
    /// values saved under the older lower-case "onlyWhenChanged" field names.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAs("_HasSequenceTaskonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("HasSequenceTask")]
    [SerializeField]
    [HideInInspector]
    protected bool _HasSequenceTaskOnlyWhenChanged;

    [UnityEngine.Serialization.FormerlySerializedAs("_IsLockStatusBaronlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("IsLockStatusBar")]
    [SerializeField]
    [HideInInspector]
    protected bool _IsLockStatusBarOnlyWhenChanged;

    [UnityEngine.Serialization.FormerlySerializedAs("_TitleonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("Title")]
    [SerializeField]
    [HideInInspector]
    protected bool _TitleOnlyWhenChanged;

    [UnityEngine.Serialization.FormerlySerializedAs("_ShowQuestonlyWhenChanged")]
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("ShowQuest")]
    [HideInInspector]
    protected bool _ShowQuestOnlyWhenChanged;
    
    /// <summary>
    /// Subscription switches that default to true; setting one to false makes Bind skip that
    /// binding, so its handler never runs.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("HasSequenceTask")]
    [HideInInspector]
    public bool _BindHasSequenceTask = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("RefreshStatusBar")]
    [HideInInspector]
    public bool _BindRefreshStatusBar = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("ReloadData")]
    [HideInInspector]
    public bool _BindReloadData = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("IsLockStatusBar")]
    [HideInInspector]
    public bool _BindIsLockStatusBar = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("Title")]
    [HideInInspector]
    public bool _BindTitle = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("ShowQuest")]
    [HideInInspector]
    public bool _BindShowQuest = true;
    
    /// <summary>
    /// No custom identifier; the base value is returned unchanged.
    /// </summary>
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    /// <summary>
    /// Tells uFrame which view model type belongs to this view.
    /// </summary>
    public override Type ViewModelType {
        get {
            return typeof(StatusBarViewModel);
        }
    }
    
    /// <summary>
    /// Casts the bound model; it throws if the model is a different type.
    /// </summary>
    public StatusBarViewModel StatusBar {
        get {
            return ((StatusBarViewModel)(this.ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        // Copies each seed field into the matching model property; ScreenType goes across as a
        // System.Type reference.
        StatusBarViewModel casted = ((StatusBarViewModel)(model));
        casted.HasSequenceTask = this._HasSequenceTask;
        casted.IsLockStatusBar = this._IsLockStatusBar;
        casted.LocationType = this._LocationType;
        casted.ScreenType = this._ScreenType;
        casted.ShowQuest = this._ShowQuest;
        casted.Title = this._Title;
    }
    
    /// <summary>
    /// Binds four properties and two commands, RefreshStatusBar and ReloadData. The other commands
    /// have Execute senders below but no Executed handler here.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (this._BindHasSequenceTask) {
            ViewBindings.BindProperty(this, this.StatusBar.HasSequenceTaskProperty, this.HasSequenceTaskChanged, _HasSequenceTaskOnlyWhenChanged);
        }

        if (this._BindRefreshStatusBar) {
            ViewBindings.BindCommandExecuted(this, this.StatusBar.RefreshStatusBar, this.RefreshStatusBarExecuted);
        }

        if (this._BindReloadData) {
            ViewBindings.BindCommandExecuted(this, this.StatusBar.ReloadData, this.ReloadDataExecuted);
        }

        if (this._BindIsLockStatusBar) {
            ViewBindings.BindProperty(this, this.StatusBar.IsLockStatusBarProperty, this.IsLockStatusBarChanged, _IsLockStatusBarOnlyWhenChanged);
        }

        if (this._BindTitle) {
            ViewBindings.BindProperty(this, this.StatusBar.TitleProperty, this.TitleChanged, _TitleOnlyWhenChanged);
        }

        if (this._BindShowQuest) {
            ViewBindings.BindProperty(this, this.StatusBar.ShowQuestProperty, this.ShowQuestChanged, _ShowQuestOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// Empty hooks that run only when the matching _Bind flag is on; subclasses override them to
    /// update the UI.
    /// </summary>
    public virtual void HasSequenceTaskChanged(bool arg1) {
    }
    
    public virtual void RefreshStatusBarExecuted(RefreshStatusBarCommand command) {
    }
    
    public virtual void ReloadDataExecuted(ReloadDataCommand command) {
    }
    
    public virtual void IsLockStatusBarChanged(bool arg1) {
    }
    
    public virtual void TitleChanged(string arg1) {
    }
    
    public virtual void ShowQuestChanged(bool arg1) {
    }
    
    /// <summary>
    /// Each Execute method creates a fresh command with the model as Sender and pushes it onto that
    /// command's stream, where subscribers handle it.
    /// </summary>
    public virtual void ExecuteOpenSetting() {
        this.StatusBar.OpenSetting.OnNext(new OpenSettingCommand() {
                    Sender = this.StatusBar,});
    }
    
    public virtual void ExecuteOpenChat() {
        this.StatusBar.OpenChat.OnNext(new OpenChatCommand() {
                    Sender = this.StatusBar,});
    }
    
    public virtual void ExecuteOpenTimeManager() {
        this.StatusBar.OpenTimeManager.OnNext(new OpenTimeManagerCommand() {
                    Sender = this.StatusBar,});
    }
    
    public virtual void ExecuteOpenQuestNewbie() {
        this.StatusBar.OpenQuestNewbie.OnNext(new OpenQuestNewbieCommand() {
                    Sender = this.StatusBar,});
    }

    /// <summary>
    /// Same pattern for OpenPassBonus, which has no Bind flag or handler in this class.
    /// </summary>
    public virtual void ExecuteOpenPassBonus() {
        this.StatusBar.OpenPassBonus.OnNext(new OpenPassBonusCommand() {
                    Sender = this.StatusBar,});
    }
    
    public virtual void ExecuteCloseQuestNewbie() {
        this.StatusBar.CloseQuestNewbie.OnNext(new CloseQuestNewbieCommand() {
                    Sender = this.StatusBar,});
    }
    
    public virtual void ExecuteRefreshStatusBar() {
        this.StatusBar.RefreshStatusBar.OnNext(new RefreshStatusBarCommand() {
                    Sender = this.StatusBar,});
    }
    
    public virtual void ExecuteClickBackStatusBar() {
        this.StatusBar.ClickBackStatusBar.OnNext(new ClickBackStatusBarCommand() {
                    Sender = this.StatusBar,});
    }
    
    public virtual void ExecuteReloadData() {
        this.StatusBar.ReloadData.OnNext(new ReloadDataCommand() {
                    Sender = this.StatusBar,});
    }
}
