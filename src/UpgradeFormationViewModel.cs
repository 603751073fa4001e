/*
 * Concrete upgrade view model: it formats the upgrade summary text and carries plain,
 * non-observable fields for the formation being upgraded and its callbacks.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;

public class UpgradeFormationViewModel : UpgradeFormationViewModelBase {
    public UserFormation UserFormation;
    public Action AfterClose;
    public Action<FormationSpineViewModel> CallbackUpgrade;
    public FormationSpineViewModel FormationUpgrade;
    
    
    public UpgradeFormationViewModel(string id)
        : base(id) {
    }

    /// <summary>
    /// Uses only {0} CurrentLevel, {1} ValueFront and {2} ValueBack.
    /// </summary>
    public override string ComputeUpgradeInfo() {
		return string.Format(Localize.Get("UpgradeFormationView_FormatDesc_Num"), CurrentLevel, ValueFront, ValueBack);

    }
}
