/*
 * A confirm view model that adds a bindable collection of hero icons to the common confirm popup's
 * state; Bind creates the collection and FillProperties registers it after the parent's entries.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

/// <summary>
/// The common confirm popup with the icons of the heroes that still wear equipment.
/// </summary>
[uFrame.Attributes.ViewModel()]
public class PopupConfirmHeroHasEquipViewModel : PopupConfirmCommonViewModel {

    private ModelCollection<HeroIconViewModel> _HeroIcons;

    public PopupConfirmHeroHasEquipViewModel(string id) : base(id) {
    }

    public virtual ModelCollection<HeroIconViewModel> HeroIcons {
        get { return _HeroIcons; }
        set { _HeroIcons = value; }
    }

    public override void Bind() {
        base.Bind();
        // Replaces any collection assigned through HeroIcons earlier, so after Bind the live
        // collection is the one made here under the name HeroIcons.
        _HeroIcons = new ModelCollection<HeroIconViewModel>(this, "HeroIcons");
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_HeroIcons, true, true, false, false));
    }
}
