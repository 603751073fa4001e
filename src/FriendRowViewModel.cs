/*
 * Holds the observable state and action signals behind one row of a friend list, for the uFrame
 * MVVM framework. The base class owns nine observable properties and seven parameterless command
 * signals, and creates all of them in Bind(), so every wrapper and Execute method needs Bind() to
 * have run first. Views read and write the plain wrappers, which forward to each property's Value,
 * and raise actions through the Execute methods, which push a new command object into the matching
 * signal. FillCommands and FillProperties then report those same instances, under the same names,
 * for the framework to enumerate.
 */
#pragma warning disable 109
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

     
public class FriendRowViewModelBase : ViewModel {
    
    /// <summary>
    /// Each backing field stays null from construction until Bind() assigns it, so nothing may
    /// touch these properties inside the constructor.
    /// </summary>
    private P<SocialScreenViewModel> _SocialScreenProperty;
    
    private P<long> _UserIdProperty;
    
    private P<long> _RemainHonorTimeProperty;
    
    private P<long> _LastLoginProperty;
    
    private P<bool> _HideRowProperty;
    
    private P<long> _AvatarIdProperty;
    
    private P<FriendRowType> _TypeProperty;
    
    private P<string> _NicknameProperty;
    
    private P<int> _LevelProperty;
    
    /// <summary>
    /// Signal fields also stay null until Bind(); calling an Execute method before then
    /// dereferences null and throws NullReferenceException.
    /// </summary>
    private Signal<DenyCommand> _Deny;
    
    private Signal<AttackCommand> _Attack;
    
    private Signal<HomeCommand> _Home;
    
    private Signal<DeleteSendingCommand> _DeleteSending;
    
    private Signal<DeleteCommand> _Delete;
    
    private Signal<AcceptCommand> _Accept;
    
    private Signal<SendHonorCommand> _SendHonor;
    
    /// <summary>
    /// The id is passed straight to the framework base class; no properties or signals are created
    /// here, because that work is deferred to Bind().
    /// </summary>
    public FriendRowViewModelBase(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// The setter swaps in a different observable object, so views already subscribed to the old
    /// instance keep listening to it and miss later values.
    /// </summary>
    public virtual P<SocialScreenViewModel> SocialScreenProperty {
        get {
            return _SocialScreenProperty;
        }
        set {
            _SocialScreenProperty = value;
        }
    }
    
    public virtual P<long> UserIdProperty {
        get {
            return _UserIdProperty;
        }
        set {
            _UserIdProperty = value;
        }
    }
    
    public virtual P<long> RemainHonorTimeProperty {
        get {
            return _RemainHonorTimeProperty;
        }
        set {
            _RemainHonorTimeProperty = value;
        }
    }
    
    public virtual P<long> LastLoginProperty {
        get {
            return _LastLoginProperty;
        }
        set {
            _LastLoginProperty = value;
        }
    }
    
    public virtual P<bool> HideRowProperty {
        get {
            return _HideRowProperty;
        }
        set {
            _HideRowProperty = value;
        }
    }
    
    public virtual P<long> AvatarIdProperty {
        get {
            return _AvatarIdProperty;
        }
        set {
            _AvatarIdProperty = value;
        }
    }
    
    public virtual P<FriendRowType> TypeProperty {
        get {
            return _TypeProperty;
        }
        set {
            _TypeProperty = value;
        }
    }
    
    public virtual P<string> NicknameProperty {
        get {
            return _NicknameProperty;
        }
        set {
            _NicknameProperty = value;
        }
    }
    
    public virtual P<int> LevelProperty {
        get {
            return _LevelProperty;
        }
        set {
            _LevelProperty = value;
        }
    }
    
    /// <summary>
    /// This wrapper, like the others below, reads or writes the observable's Value, so assigning
    /// through it notifies subscribers, while assigning through the property setter does not.
    /// </summary>
    public virtual SocialScreenViewModel SocialScreen {
        get {
            return this.SocialScreenProperty.Value;
        }
        set {
            this.SocialScreenProperty.Value = value;
        }
    }
    
    public virtual long UserId {
        get {
            return this.UserIdProperty.Value;
        }
        set {
            this.UserIdProperty.Value = value;
        }
    }
    
    public virtual long RemainHonorTime {
        get {
            return this.RemainHonorTimeProperty.Value;
        }
        set {
            this.RemainHonorTimeProperty.Value = value;
        }
    }
    
    public virtual long LastLogin {
        get {
            return this.LastLoginProperty.Value;
        }
        set {
            this.LastLoginProperty.Value = value;
        }
    }
    
    public virtual bool HideRow {
        get {
            return this.HideRowProperty.Value;
        }
        set {
            this.HideRowProperty.Value = value;
        }
    }
    
    public virtual long AvatarId {
        get {
            return this.AvatarIdProperty.Value;
        }
        set {
            this.AvatarIdProperty.Value = value;
        }
    }
    
    public virtual FriendRowType Type {
        get {
            return this.TypeProperty.Value;
        }
        set {
            this.TypeProperty.Value = value;
        }
    }
    
    public virtual string Nickname {
        get {
            return this.NicknameProperty.Value;
        }
        set {
            this.NicknameProperty.Value = value;
        }
    }
    
    public virtual int Level {
        get {
            return this.LevelProperty.Value;
        }
        set {
            this.LevelProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Replacing a signal here leaves FillCommands reporting whichever instance is current when it
    /// runs, but subscribers on the old signal stay attached to the old one.
    /// </summary>
    public virtual Signal<DenyCommand> Deny {
        get {
            return _Deny;
        }
        set {
            _Deny = value;
        }
    }
    
    public virtual Signal<AttackCommand> Attack {
        get {
            return _Attack;
        }
        set {
            _Attack = value;
        }
    }
    
    public virtual Signal<HomeCommand> Home {
        get {
            return _Home;
        }
        set {
            _Home = value;
        }
    }
    
    public virtual Signal<DeleteSendingCommand> DeleteSending {
        get {
            return _DeleteSending;
        }
        set {
            _DeleteSending = value;
        }
    }
    
    public virtual Signal<DeleteCommand> Delete {
        get {
            return _Delete;
        }
        set {
            _Delete = value;
        }
    }
    
    public virtual Signal<AcceptCommand> Accept {
        get {
            return _Accept;
        }
        set {
            _Accept = value;
        }
    }
    
    public virtual Signal<SendHonorCommand> SendHonor {
        get {
            return _SendHonor;
        }
        set {
            _SendHonor = value;
        }
    }
    
    /// <summary>
    /// base.Bind() runs first so the framework sets up its own state before these members exist;
    /// the signals are created, then the properties, each passing this as owner.
    /// </summary>
    public override void Bind() {
        base.Bind();
        this.Deny = new Signal<DenyCommand>(this);
        this.Attack = new Signal<AttackCommand>(this);
        this.Home = new Signal<HomeCommand>(this);
        this.DeleteSending = new Signal<DeleteSendingCommand>(this);
        this.Delete = new Signal<DeleteCommand>(this);
        this.Accept = new Signal<AcceptCommand>(this);
        this.SendHonor = new Signal<SendHonorCommand>(this);
        // The string given to each property matches the public wrapper's name, such as
        // "SocialScreen" for SocialScreen, so renaming a wrapper also means changing this string.
        this._SocialScreenProperty = new P<SocialScreenViewModel>(this, "SocialScreen");
        this._UserIdProperty = new P<long>(this, "UserId");
        this._RemainHonorTimeProperty = new P<long>(this, "RemainHonorTime");
        this._LastLoginProperty = new P<long>(this, "LastLogin");
        this._HideRowProperty = new P<bool>(this, "HideRow");
        this._AvatarIdProperty = new P<long>(this, "AvatarId");
        this._TypeProperty = new P<FriendRowType>(this, "Type");
        this._NicknameProperty = new P<string>(this, "Nickname");
        this._LevelProperty = new P<int>(this, "Level");
    }
    
    /// <summary>
    /// Each Execute method builds a fresh, empty command object on every call and hands it to the
    /// signal's OnNext; no row data is attached here, so handlers must read it from this view
    /// model.
    /// </summary>
    public virtual void ExecuteDeny() {
        this.Deny.OnNext(new DenyCommand());
    }
    
    public virtual void ExecuteAttack() {
        this.Attack.OnNext(new AttackCommand());
    }
    
    public virtual void ExecuteHome() {
        this.Home.OnNext(new HomeCommand());
    }
    
    public virtual void ExecuteDeleteSending() {
        this.DeleteSending.OnNext(new DeleteSendingCommand());
    }
    
    public virtual void ExecuteDelete() {
        this.Delete.OnNext(new DeleteCommand());
    }
    
    public virtual void ExecuteAccept() {
        this.Accept.OnNext(new AcceptCommand());
    }
    
    public virtual void ExecuteSendHonor() {
        this.SendHonor.OnNext(new SendHonorCommand());
    }
    
    /// <summary>
    /// The list is appended to after the base entries, in the same order the signals are created in
    /// Bind(); each name string is the one the command is reported under.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        // ParameterType is typeof(void) for all seven commands, which marks them as taking no
        // argument.
        list.Add(new ViewModelCommandInfo("Deny", this.Deny) { ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("Attack", this.Attack) { ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("Home", this.Home) { ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("DeleteSending", this.DeleteSending) { ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("Delete", this.Delete) { ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("Accept", this.Accept) { ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("SendHonor", this.SendHonor) { ParameterType = typeof(void)});
    }
    
    /// <summary>
    /// Reads the private fields directly rather than the virtual properties, so an override of a
    /// property getter does not change what is reported here.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // The first flag is set only for the property whose value is another view model, the
        // SocialScreenViewModel that owns this row.
        list.Add(new ViewModelPropertyInfo(this._SocialScreenProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._UserIdProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._RemainHonorTimeProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._LastLoginProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._HideRowProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._AvatarIdProperty, false, false, false, false));
        // The third flag is set only for the property typed by the FriendRowType enum.
        list.Add(new ViewModelPropertyInfo(this._TypeProperty, false, false, true, false));
        list.Add(new ViewModelPropertyInfo(this._NicknameProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._LevelProperty, false, false, false, false));
    }
}

/// <summary>
/// Adds nothing beyond the base constructor; every property, signal and Bind step comes from
/// FriendRowViewModelBase.
/// </summary>
public class FriendRowViewModel : FriendRowViewModelBase {
    
    public FriendRowViewModel(string id) : 
            base(id) {
    }
}
