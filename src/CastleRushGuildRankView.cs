/*
 * Concrete view for a guild rank entry in Castle Rush; it adds no behavior and passes view model
 * setup and binding straight to its generated base class.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.Attributes;
using uFrame.IOC;

public class CastleRushGuildRankView : CastleRushGuildRankViewBase {
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    public override void Bind() {
        base.Bind();
    }
}
