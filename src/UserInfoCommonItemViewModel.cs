/*
 * Defines the view model for one user entry shown by the arena views: twelve observable P<T>
 * properties and two command signals. All backing fields stay null until Bind creates them, so
 * value accessors such as NickName throw NullReferenceException if used before Bind. FillCommands
 * and FillProperties report those same objects to lists passed in by the base class. The Execute
 * methods publish commands into the signals. UserInfoCommonItemViewModel is the concrete subclass
 * that the header and leaderboard views cast to and collect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using uFrame;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.Json;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using Debug = UnityEngine.Debug;
using uFrame.Kernel;
using uFrame.Attributes;

public class UserInfoCommonItemViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
    
    /// <summary>
    /// Each backing field is null until Bind, which builds a P&lt;T&gt; named after its public
    /// property, here "GuildName".
    /// </summary>
    private uFrame.MVVM.ViewModels.P<string> _GuildNameProperty;
    
    private uFrame.MVVM.ViewModels.P<int> _ArenaWinStreakProperty;
    
    private uFrame.MVVM.ViewModels.P<string> _NickNameProperty;
    
    /// <summary>
    /// Typed as long, unlike the int counters below, so values larger than int's range fit.
    /// </summary>
    private uFrame.MVVM.ViewModels.P<long> _AvatarProperty;
    
    private uFrame.MVVM.ViewModels.P<int> _ArenaPointProperty;
    
    private uFrame.MVVM.ViewModels.P<int> _ArenaRankProperty;
    
    private uFrame.MVVM.ViewModels.P<int> _ArenaWinProperty;
    
    private uFrame.MVVM.ViewModels.P<int> _ArenaLoseProperty;
    
    private uFrame.MVVM.ViewModels.P<int> _IndexProperty;
    
    /// <summary>
    /// Holds the whole UserPlayerArena record next to the separate scalar properties; nothing in
    /// this class keeps the two in step.
    /// </summary>
    private uFrame.MVVM.ViewModels.P<UserPlayerArena> _UserInfoCommonProperty;
    
    private uFrame.MVVM.ViewModels.P<MasterArenaSubGrade> _ArenaMedalProperty;
    
    /// <summary>
    /// An int that stores whatever value is set; this class does not compute it from ArenaWin and
    /// ArenaLose.
    /// </summary>
    private uFrame.MVVM.ViewModels.P<int> _WinRateProperty;
    
    /// <summary>
    /// Signal for home-visit commands, each carrying a UserPlayerArena; null until Bind.
    /// </summary>
    private uFrame.MVVM.ViewModels.Signal<OnHomeVisitCommand> _OnHomeVisit;
    
    private uFrame.MVVM.ViewModels.Signal<OnInitUserInfoModelCommand> _OnInitUserInfoModel;
    
    /// <summary>
    /// Only passes id to the base; every property and signal is still null after construction.
    /// </summary>
    public UserInfoCommonItemViewModelBase(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// The setter swaps the whole observable object. Subscriptions made on the old instance stay
    /// with that instance, and Bind writes the backing field directly without using this setter.
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.P<string> GuildNameProperty {
        get {
            return this._GuildNameProperty;
        }
        set {
            this._GuildNameProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<int> ArenaWinStreakProperty {
        get {
            return this._ArenaWinStreakProperty;
        }
        set {
            this._ArenaWinStreakProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<string> NickNameProperty {
        get {
            return this._NickNameProperty;
        }
        set {
            this._NickNameProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<long> AvatarProperty {
        get {
            return this._AvatarProperty;
        }
        set {
            this._AvatarProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<int> ArenaPointProperty {
        get {
            return this._ArenaPointProperty;
        }
        set {
            this._ArenaPointProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<int> ArenaRankProperty {
        get {
            return this._ArenaRankProperty;
        }
        set {
            this._ArenaRankProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<int> ArenaWinProperty {
        get {
            return this._ArenaWinProperty;
        }
        set {
            this._ArenaWinProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<int> ArenaLoseProperty {
        get {
            return this._ArenaLoseProperty;
        }
        set {
            this._ArenaLoseProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<int> IndexProperty {
        get {
            return this._IndexProperty;
        }
        set {
            this._IndexProperty = value;
        }
    }
    
    /// <summary>
    /// Wraps the full arena record; ExecuteOnHomeVisit takes the same UserPlayerArena type as its
    /// argument.
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.P<UserPlayerArena> UserInfoCommonProperty {
        get {
            return this._UserInfoCommonProperty;
        }
        set {
            this._UserInfoCommonProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<MasterArenaSubGrade> ArenaMedalProperty {
        get {
            return this._ArenaMedalProperty;
        }
        set {
            this._ArenaMedalProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<int> WinRateProperty {
        get {
            return this._WinRateProperty;
        }
        set {
            this._WinRateProperty = value;
        }
    }
    
    /// <summary>
    /// Value accessors read and write through the P&lt;T&gt; objects, so an assignment such as
    /// GuildName = x reaches whatever is bound to GuildNameProperty. They throw if Bind has not yet
    /// run.
    /// </summary>
    public virtual string GuildName {
        get {
            return this.GuildNameProperty.Value;
        }
        set {
            this.GuildNameProperty.Value = value;
        }
    }
    
    public virtual int ArenaWinStreak {
        get {
            return this.ArenaWinStreakProperty.Value;
        }
        set {
            this.ArenaWinStreakProperty.Value = value;
        }
    }
    
    public virtual string NickName {
        get {
            return this.NickNameProperty.Value;
        }
        set {
            this.NickNameProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Passes the long through unchanged.
    /// </summary>
    public virtual long Avatar {
        get {
            return this.AvatarProperty.Value;
        }
        set {
            this.AvatarProperty.Value = value;
        }
    }
    
    public virtual int ArenaPoint {
        get {
            return this.ArenaPointProperty.Value;
        }
        set {
            this.ArenaPointProperty.Value = value;
        }
    }
    
    public virtual int ArenaRank {
        get {
            return this.ArenaRankProperty.Value;
        }
        set {
            this.ArenaRankProperty.Value = value;
        }
    }
    
    public virtual int ArenaWin {
        get {
            return this.ArenaWinProperty.Value;
        }
        set {
            this.ArenaWinProperty.Value = value;
        }
    }
    
    public virtual int ArenaLose {
        get {
            return this.ArenaLoseProperty.Value;
        }
        set {
            this.ArenaLoseProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Stores whatever index a caller sets; this class never assigns it itself.
    /// </summary>
    public virtual int Index {
        get {
            return this.IndexProperty.Value;
        }
        set {
            this.IndexProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Returns the record held by UserInfoCommonProperty; this is null until one is set.
    /// </summary>
    public virtual UserPlayerArena UserInfoCommon {
        get {
            return this.UserInfoCommonProperty.Value;
        }
        set {
            this.UserInfoCommonProperty.Value = value;
        }
    }
    
    public virtual MasterArenaSubGrade ArenaMedal {
        get {
            return this.ArenaMedalProperty.Value;
        }
        set {
            this.ArenaMedalProperty.Value = value;
        }
    }
    
    public virtual int WinRate {
        get {
            return this.WinRateProperty.Value;
        }
        set {
            this.WinRateProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Replaceable like the properties; Bind creates the instance that ExecuteOnHomeVisit publishes
    /// to.
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.Signal<OnHomeVisitCommand> OnHomeVisit {
        get {
            return this._OnHomeVisit;
        }
        set {
            this._OnHomeVisit = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<OnInitUserInfoModelCommand> OnInitUserInfoModel {
        get {
            return this._OnInitUserInfoModel;
        }
        set {
            this._OnInitUserInfoModel = value;
        }
    }
    
    /// <summary>
    /// Creates both signals first, then the twelve properties, each tied to this model. Calling
    /// Bind again replaces every instance: values return to defaults and older subscriptions stay
    /// on the discarded objects.
    /// </summary>
    public override void Bind() {
        base.Bind();
        this.OnHomeVisit = new uFrame.MVVM.ViewModels.Signal<OnHomeVisitCommand>(this);
        this.OnInitUserInfoModel = new uFrame.MVVM.ViewModels.Signal<OnInitUserInfoModelCommand>(this);
        this._GuildNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "GuildName");
        this._ArenaWinStreakProperty = new uFrame.MVVM.ViewModels.P<int>(this, "ArenaWinStreak");
        this._NickNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "NickName");
        this._AvatarProperty = new uFrame.MVVM.ViewModels.P<long>(this, "Avatar");
        this._ArenaPointProperty = new uFrame.MVVM.ViewModels.P<int>(this, "ArenaPoint");
        this._ArenaRankProperty = new uFrame.MVVM.ViewModels.P<int>(this, "ArenaRank");
        this._ArenaWinProperty = new uFrame.MVVM.ViewModels.P<int>(this, "ArenaWin");
        this._ArenaLoseProperty = new uFrame.MVVM.ViewModels.P<int>(this, "ArenaLose");
        this._IndexProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Index");
        this._UserInfoCommonProperty = new uFrame.MVVM.ViewModels.P<UserPlayerArena>(this, "UserInfoCommon");
        this._ArenaMedalProperty = new uFrame.MVVM.ViewModels.P<MasterArenaSubGrade>(this, "ArenaMedal");
        this._WinRateProperty = new uFrame.MVVM.ViewModels.P<int>(this, "WinRate");
    }
    
    /// <summary>
    /// Wraps the UserPlayerArena as the command's Argument. Unlike the views' Execute methods, it
    /// sets no Sender.
    /// </summary>
    public virtual void ExecuteOnHomeVisit(UserPlayerArena argument) {
        this.OnHomeVisit.OnNext(new OnHomeVisitCommand() {
                Argument = argument});
    }
    
    /// <summary>
    /// Sends a command with no argument and no Sender.
    /// </summary>
    public virtual void ExecuteOnInitUserInfoModel() {
        this.OnInitUserInfoModel.OnNext(new OnInitUserInfoModelCommand());
    }
    
    /// <summary>
    /// Lists both signals by name. ParameterType marks OnHomeVisit as taking a UserPlayerArena and
    /// OnInitUserInfoModel, through typeof(void), as taking none.
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OnHomeVisit", this.OnHomeVisit) {
                    ParameterType = typeof(UserPlayerArena)});
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OnInitUserInfoModel", this.OnInitUserInfoModel) {
                    ParameterType = typeof(void)});
    }
    
    /// <summary>
    /// Adds all twelve backing fields, each with four false flags. The entries capture whatever
    /// instances exist at call time, which are null before Bind.
    /// </summary>
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._GuildNameProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ArenaWinStreakProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._NickNameProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._AvatarProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ArenaPointProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ArenaRankProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ArenaWinProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ArenaLoseProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IndexProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._UserInfoCommonProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ArenaMedalProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._WinRateProperty, false, false, false, false));
    }
}

/// <summary>
/// Concrete type used in the views' casts and in the leaderboard's Ranks; it adds only a
/// constructor that forwards id.
/// </summary>
public class UserInfoCommonItemViewModel : UserInfoCommonItemViewModelBase {
    
    public UserInfoCommonItemViewModel(string id) : 
            base(id) {
    }
}
