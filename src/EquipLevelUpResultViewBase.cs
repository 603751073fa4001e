/*
 * Binds an equipment level-up result view model to a Unity view. On initialization, the
 * ResultEquip and BaseEquip view references set in the inspector are turned into equip view
 * models. Bind then routes changes of those two properties to virtual hooks that are empty here
 * for a derived view to fill. Each binding can be switched off by its _Bind toggle.
 */
using System;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using UnityEngine.UI;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using uFrame.MVVM;
using UnityEngine.Serialization;

public class EquipLevelUpResultViewBase : ViewBase {

    public override string DefaultIdentifier {
        get { return base.DefaultIdentifier; }
    }

    public override Type ViewModelType {
        get { return typeof(EquipLevelUpResultViewModel); }
    }

#pragma warning disable

    public EquipLevelUpResultViewModel EquipLevelUpResult {
        get { return ((EquipLevelUpResultViewModel)(ViewModelObject)); }
    }

#pragma warning restore

    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public ViewBase _ResultEquip;

    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public ViewBase _BaseEquip;

    [UFGroup("ResultEquip")]
    [FormerlySerializedAs("_ResultEquiponlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _ResultEquipOnlyWhenChanged;

    [UFGroup("BaseEquip")]
    [FormerlySerializedAs("_BaseEquiponlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _BaseEquipOnlyWhenChanged;

    [UFToggleGroup("ResultEquip")]
    [HideInInspector]
    public bool _BindResultEquip = true;

    [UFToggleGroup("BaseEquip")]
    [HideInInspector]
    public bool _BindBaseEquip = true;

    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var vModel = ((EquipLevelUpResultViewModel)(model));
        // A null or destroyed ResultEquip view reference leaves the property null. Otherwise the
        // fetched view model is used, and as yields null if it is not an EquipViewModel. BaseEquip
        // below follows the same rule.
        vModel.ResultEquip = ((this._ResultEquip == default(UnityEngine.Object))
                        ? default(EquipViewModel)
                        : (ViewService.FetchViewModel(this._ResultEquip) as EquipViewModel));
        vModel.BaseEquip = ((this._BaseEquip == default(UnityEngine.Object))
                        ? default(EquipViewModel)
                        : (ViewService.FetchViewModel(this._BaseEquip) as EquipViewModel));
    }
    public override void Bind(){
        base.Bind();
        if ( this._BindResultEquip ){
            // Each OnlyWhenChanged flag is passed straight through as BindProperty's
            // only-when-changed option for its property.
            this.BindProperty<EquipViewModel>(EquipLevelUpResult.ResultEquipProperty, ResultEquipChanged, this._ResultEquipOnlyWhenChanged);
        }
        if ( this._BindBaseEquip ){
            this.BindProperty<EquipViewModel>(EquipLevelUpResult.BaseEquipProperty, BaseEquipChanged, this._BaseEquipOnlyWhenChanged);
        }
    }
    public virtual void ResultEquipChanged(EquipViewModel arg1) {
    }
    public virtual void BaseEquipChanged(EquipViewModel arg1) {
    }
}
