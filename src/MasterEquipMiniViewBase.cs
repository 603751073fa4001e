/*
 * Carries one MasterEquip value from the inspector into a MasterEquipMiniViewModel and back out to
 * a hook. After base initialization, InitializeViewModel copies _Equip into the model. When
 * _BindEquip is on, Bind subscribes EquipChanged to the model's Equip property. EquipChanged is
 * empty, so a subclass overrides it to show the value.
 */
using UnityEngine;
using System;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.Attributes;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.MVVM.Views;
public partial class MasterEquipMiniViewBase : ViewBase {
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    public MasterEquip _Equip;
    /// <summary>
    /// Forwarded to BindProperty in Bind as its last argument. FormerlySerializedAs keeps values
    /// saved under the attribute's name loading into this field.
    /// </summary>
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_EquiponlyWhenChanged")]
    [UFGroup("Equip")]
    [HideInInspector()]
    protected bool _EquipOnlyWhenChanged;
    [UFToggleGroup("Equip")]
    [HideInInspector()]
    public bool _BindEquip = true;

    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }

    public override Type ViewModelType {
        get {
            return typeof(MasterEquipMiniViewModel);
        }
    }

    public MasterEquipMiniViewModel MasterEquipMini {
        get {
            return ((MasterEquipMiniViewModel)(this.ViewModelObject));
        }
    }

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        MasterEquipMiniViewModel vModel = ((MasterEquipMiniViewModel)(model));
        vModel.Equip = this._Equip;
    }

    public override void Bind() {
        base.Bind();
        if ((this._BindEquip == true)) {
            ViewBindings.BindProperty(this, MasterEquipMini.EquipProperty, this.EquipChanged, this._EquipOnlyWhenChanged);
        }
    }

    public virtual void EquipChanged(MasterEquip arg1) {
    }
}
