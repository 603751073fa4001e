/*
 * The CharAbsorb signal exists only once Bind has run, so ExecuteCharAbsorb and FillCommands
 * depend on Bind being called first.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

/// <summary>
/// One soul of the strengthen screen; its one command absorbs it.
/// </summary>
public class SoulStrengThenViewModelBase : ViewModel {

    private Signal<CharAbsorbCommand> _CharAbsorb;

    public SoulStrengThenViewModelBase(string id) : base(id) {
    }

    public virtual Signal<CharAbsorbCommand> CharAbsorb {
        get { return _CharAbsorb; }
        set { _CharAbsorb = value; }
    }

    public override void Bind() {
        base.Bind();
        // A repeated Bind swaps in a new signal, leaving subscribers of the earlier one unreached.
        CharAbsorb = new Signal<CharAbsorbCommand>(this);
    }

    public virtual void ExecuteCharAbsorb() {
        CharAbsorb.OnNext(new CharAbsorbCommand());
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        // Registered by name with no parameter, pointing at the signal Bind made.
        list.Add(new ViewModelCommandInfo("CharAbsorb", CharAbsorb) {ParameterType = typeof(void)});
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
    }
}
