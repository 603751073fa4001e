/*
 * Bind creates the CloseShowNewEquip signal, so ExecuteCloseShowNewEquip and FillCommands need
 * Bind to have run first; FillCommands then exposes that same signal under the name
 * CloseShowNewEquip with no parameter.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

/// <summary>
/// The animation that shows a newly got equipment; its one command closes it.
/// </summary>
public class ShowNewEquipAnimViewModelBase : ViewModel {

    private Signal<CloseShowNewEquipCommand> _CloseShowNewEquip;

    public ShowNewEquipAnimViewModelBase(string id) : base(id) {
    }

    public virtual Signal<CloseShowNewEquipCommand> CloseShowNewEquip {
        get { return _CloseShowNewEquip; }
        set { _CloseShowNewEquip = value; }
    }

    public override void Bind() {
        base.Bind();
        // Each Bind puts a new signal in place, so subscribers of an earlier one stop getting
        // commands.
        CloseShowNewEquip = new Signal<CloseShowNewEquipCommand>(this);
    }

    public virtual void ExecuteCloseShowNewEquip() {
        // Each call sends a new command object that carries no data.
        CloseShowNewEquip.OnNext(new CloseShowNewEquipCommand());
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("CloseShowNewEquip", CloseShowNewEquip) {ParameterType = typeof(void)});
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
    }
}
