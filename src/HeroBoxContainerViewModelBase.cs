/*
 * Wraps a single hero box view model in a reactive property and exposes two commands, one carrying
 * a description string and one with no argument. Bind creates the signals and the property after
 * the base Bind, and the accessor and Execute methods depend on that having run. FillCommands and
 * FillProperties register these members under the names given in Bind.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

#region View
public class HeroBoxContainerViewModelBase : ViewModel {

    private P<HeroBoxViewModel> _HeroBoxProperty;

    private Signal<ChangeBoxDescriptionCommand> _ChangeBoxDescription;

    private Signal<OnInitBoxModelCommand> _OnInitBoxModel;

    public HeroBoxContainerViewModelBase(string id) : base(id) {
    }

    public virtual P<HeroBoxViewModel> HeroBoxProperty {
        get { return _HeroBoxProperty; }
        set { _HeroBoxProperty = value; }
    }

    /// <summary>
    /// Reads and writes go through HeroBoxProperty.Value, so using this before Bind throws a
    /// NullReferenceException.
    /// </summary>
    public virtual HeroBoxViewModel HeroBox {
        get { return HeroBoxProperty.Value; }
        set { HeroBoxProperty.Value = value; }
    }

    public virtual Signal<ChangeBoxDescriptionCommand> ChangeBoxDescription {
        get { return _ChangeBoxDescription; }
        set { _ChangeBoxDescription = value; }
    }

    public virtual Signal<OnInitBoxModelCommand> OnInitBoxModel {
        get { return _OnInitBoxModel; }
        set { _OnInitBoxModel = value; }
    }

    public override void Bind() {
        base.Bind();
        ChangeBoxDescription = new Signal<ChangeBoxDescriptionCommand >(this);
        OnInitBoxModel = new Signal<OnInitBoxModelCommand >(this);
        _HeroBoxProperty = new P<HeroBoxViewModel >(this, "HeroBox");
    }

    /// <summary>
    /// The string is passed through unchanged, null or empty included, and each call wraps it in a
    /// new command.
    /// </summary>
    public virtual void ExecuteChangeBoxDescription(System.String argument) {
        ChangeBoxDescription.OnNext(new ChangeBoxDescriptionCommand() {Argument = argument});
    }

    public virtual void ExecuteOnInitBoxModel() {
        OnInitBoxModel.OnNext(new OnInitBoxModelCommand());
    }

    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("ChangeBoxDescription", ChangeBoxDescription){
            ParameterType = typeof(String)});
        list.Add(new ViewModelCommandInfo("OnInitBoxModel", OnInitBoxModel){
            ParameterType = typeof(void)});
    }

    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // The first flag is set here, as for the leader icon properties of the change-leader
        // popup, while the other three stay false.
        list.Add(new ViewModelPropertyInfo(this._HeroBoxProperty, true, false, false, false));
    }
}

/// <summary>
/// Adds no members and only forwards the id to the base constructor.
/// </summary>
public class HeroBoxContainerViewModel : HeroBoxContainerViewModelBase {
    public HeroBoxContainerViewModel(string id) : base(id) {
    }
}
#endregion
