/*
 * Hero view with no behaviour of its own; both overrides only call the base.
 */
using UnityEngine;
using TMPro;

public class HeroView : HeroViewBase {

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    public override void Bind() {
        base.Bind();
    }
}
