/*
 * Holds the bindable state and commands of a popup that shows an old and a new leader icon. Bind
 * must run first: it creates the three signals and two properties, and until then every accessor
 * and Execute method here dereferences null. The Execute methods push command objects through the
 * signals, and FillCommands and FillProperties list those same signals and fields with their
 * parameter types and flags.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

#region View
public class ChangeLeaderViewModelBase : ViewModel {

    private P<HeroIconViewModel> _LeaderIconOldProperty;

    private P<HeroIconViewModel> _LeaderIconNewProperty;

    private Signal<InitPopupCommonCommand> _InitPopupCommon;

    private Signal<ConfirmChangeLeaderCommand> _ConfirmChangeLeader;

    private Signal<CloseChangeLeaderCommand> _CloseChangeLeader;

    public ChangeLeaderViewModelBase(string id) : base(id) {
    }

    public virtual P<HeroIconViewModel> LeaderIconOldProperty {
        get { return _LeaderIconOldProperty; }
        set { _LeaderIconOldProperty = value; }
    }

    public virtual P<HeroIconViewModel> LeaderIconNewProperty {
        get { return _LeaderIconNewProperty; }
        set { _LeaderIconNewProperty = value; }
    }

    /// <summary>
    /// Reads and writes go through the virtual LeaderIconOldProperty getter, so an override of that
    /// getter changes what this wrapper sees, while FillProperties still registers the private
    /// field.
    /// </summary>
    public virtual HeroIconViewModel LeaderIconOld {
        get { return LeaderIconOldProperty.Value; }
        set { LeaderIconOldProperty.Value = value; }
    }

    public virtual HeroIconViewModel LeaderIconNew {
        get { return LeaderIconNewProperty.Value; }
        set { LeaderIconNewProperty.Value = value; }
    }

    public virtual Signal<InitPopupCommonCommand> InitPopupCommon {
        get { return _InitPopupCommon; }
        set { _InitPopupCommon = value; }
    }

    public virtual Signal<ConfirmChangeLeaderCommand> ConfirmChangeLeader {
        get { return _ConfirmChangeLeader; }
        set { _ConfirmChangeLeader = value; }
    }

    public virtual Signal<CloseChangeLeaderCommand> CloseChangeLeader {
        get { return _CloseChangeLeader; }
        set { _CloseChangeLeader = value; }
    }

    /// <summary>
    /// Signals are assigned through their virtual setters, so a subclass override of a setter runs
    /// here, whereas the two properties are written straight to their fields. Calling Bind again
    /// replaces every signal and property with new instances, and subscriptions made on the old
    /// ones stay with the old objects.
    /// </summary>
    public override void Bind() {
        base.Bind();
        InitPopupCommon = new Signal<InitPopupCommonCommand >(this);
        ConfirmChangeLeader = new Signal<ConfirmChangeLeaderCommand >(this);
        CloseChangeLeader = new Signal<CloseChangeLeaderCommand >(this);
        _LeaderIconOldProperty = new P<HeroIconViewModel >(this, "LeaderIconOld");
        _LeaderIconNewProperty = new P<HeroIconViewModel >(this, "LeaderIconNew");
    }

    public virtual void ExecuteConfirmChangeLeader() {
        ConfirmChangeLeader.OnNext(new ConfirmChangeLeaderCommand());
    }

    public virtual void ExecuteCloseChangeLeader() {
        CloseChangeLeader.OnNext(new CloseChangeLeaderCommand());
    }

    /// <summary>
    /// Unlike the other two Execute methods, this one forwards the caller's command object as it is
    /// instead of building a new one.
    /// </summary>
    public virtual void Execute(InitPopupCommonCommand argument) {
        InitPopupCommon.OnNext(argument);
    }

    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("InitPopupCommon", InitPopupCommon){
            ParameterType = typeof(InitPopupCommonCommand)});
        list.Add(new ViewModelCommandInfo("ConfirmChangeLeader", ConfirmChangeLeader){
            ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("CloseChangeLeader", CloseChangeLeader){
            ParameterType = typeof(void)});
    }

    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // Both leader icons have the first flag set, as do the hero box and skill collection
        // entries in the other view models, while the other three flags stay false.
        list.Add(new ViewModelPropertyInfo(this._LeaderIconOldProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._LeaderIconNewProperty, true, false, false, false));
    }
}

public class ChangeLeaderViewModel : ChangeLeaderViewModelBase {
    /// <summary>
    /// These are plain fields, not reactive properties: they are absent from FillProperties, and
    /// assigning them raises no change notification. CallbackYes may be null, and nothing in this
    /// class invokes it.
    /// </summary>
    public UserHero LeaderOld;
    public UserHero LeaderNew;
    public Action<System.Object[] > CallbackYes;
    public ChangeLeaderViewModel(string id) : base(id) {
    }
}
#endregion
