/*
 * Binds a Unity view to a UserInfoViewModel through uFrame MVVM. Hidden inspector fields seed the
 * model's icon, level, exp and name in InitializeViewModel. Bind subscribes one command and four
 * property handlers, each gated by a _Bind flag, and the Execute methods send commands with the
 * model as Sender.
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

public class UserInfoViewBase : uFrame.MVVM.Views.ViewBase {
    
    /// <summary>
    /// A long id value that seeds the model's UserIcon; UserIconChanged receives it as a long.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public long _UserIcon;
    
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public int _Level;
    
    /// <summary>
    /// Exp is held as a string, not a number, both here and in ExpChanged.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public string _Exp;
    
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public string _Name;
    
    /// <summary>
    /// Passed to BindProperty for each property; FormerlySerializedAs keeps values saved under the
    /// older lower-case field names.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("Exp")]
    [SerializeField]
    [HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_ExponlyWhenChanged")]
    protected bool _ExpOnlyWhenChanged;

    [uFrame.MVVM.Attributes.UFGroup("Level")]
    [SerializeField]
    [HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_LevelonlyWhenChanged")]
    protected bool _LevelOnlyWhenChanged;

    [uFrame.MVVM.Attributes.UFGroup("Name")]
    [SerializeField]
    [HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_NameonlyWhenChanged")]
    protected bool _NameOnlyWhenChanged;

    [uFrame.MVVM.Attributes.UFGroup("UserIcon")]
    [SerializeField]
    [HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_UserIcononlyWhenChanged")]
    protected bool _UserIconOnlyWhenChanged;
    
    /// <summary>
    /// All bindings default to on; clearing a flag makes Bind skip it, so the matching handler is
    /// never called.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("InitUserInfo")]
    [HideInInspector]
    public bool _BindInitUserInfo = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("Exp")]
    [HideInInspector]
    public bool _BindExp = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("Level")]
    [HideInInspector]
    public bool _BindLevel = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("Name")]
    [HideInInspector]
    public bool _BindName = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("UserIcon")]
    [HideInInspector]
    public bool _BindUserIcon = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(UserInfoViewModel);
        }
    }
    
    /// <summary>
    /// Casts the bound model; it throws if a different model type is bound.
    /// </summary>
    public UserInfoViewModel UserInfo {
        get {
            return ((UserInfoViewModel)(this.ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        UserInfoViewModel casted = ((UserInfoViewModel)(model));
        casted.UserIcon = this._UserIcon;
        casted.Level = this._Level;
        casted.Exp = this._Exp;
        casted.Name = this._Name;
    }
    
    /// <summary>
    /// InitUserInfo is the only command bound here; LoadUserInfo can be sent through
    /// ExecuteLoadUserInfo but has no Executed handler.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (this._BindInitUserInfo) {
            ViewBindings.BindCommandExecuted(this, this.UserInfo.InitUserInfo, this.InitUserInfoExecuted);
        }

        if (this._BindExp) {
            ViewBindings.BindProperty(this, this.UserInfo.ExpProperty, this.ExpChanged, _ExpOnlyWhenChanged);
        }

        if (this._BindLevel) {
            ViewBindings.BindProperty(this, this.UserInfo.LevelProperty, this.LevelChanged, _LevelOnlyWhenChanged);
        }

        if (this._BindName) {
            ViewBindings.BindProperty(this, this.UserInfo.NameProperty, this.NameChanged, _NameOnlyWhenChanged);
        }

        if (this._BindUserIcon) {
            ViewBindings.BindProperty(this, this.UserInfo.UserIconProperty, this.UserIconChanged, _UserIconOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// Empty hooks for subclasses, called only when their bindings are enabled.
    /// </summary>
    public virtual void InitUserInfoExecuted(InitUserInfoCommand command) {
    }
    
    public virtual void ExpChanged(string arg1) {
    }
    
    public virtual void LevelChanged(int arg1) {
    }
    
    public virtual void NameChanged(string arg1) {
    }
    
    public virtual void UserIconChanged(long arg1) {
    }
    
    /// <summary>
    /// Pushes a new command onto the model's stream, with the model as Sender.
    /// </summary>
    public virtual void ExecuteInitUserInfo() {
        this.UserInfo.InitUserInfo.OnNext(new InitUserInfoCommand() {
                    Sender = this.UserInfo,});
    }
    
    public virtual void ExecuteLoadUserInfo() {
        this.UserInfo.LoadUserInfo.OnNext(new LoadUserInfoCommand() {
                    Sender = this.UserInfo,});
    }
}
