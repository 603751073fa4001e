/*
 * Base view for a MiscViewModel that seeds both UserMisc and MasterMisc from serialized fields but
 * binds only MasterMisc. InitializeViewModel copies the two values after the base runs. Bind then
 * attaches MasterMiscChanged when _BindMasterMisc is set, passing the OnlyWhenChanged flag. There
 * is no binding for UserMisc, so changes to it reach no hook here.
 */
using System;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
#region Framework

using UnityEngine;
using uFrame.MVVM.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using UnityEngine.UI;
using UnityEngine.Serialization;

#endregion


public class MasterMiscViewBase : ViewBase {
    
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public UserMisc _UserMisc;
    
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public MasterMisc _MasterMisc;
    
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("MasterMisc")]
    [FormerlySerializedAs("_MasterMisconlyWhenChanged")]
    protected bool _MasterMiscOnlyWhenChanged = false;
    
    [UFToggleGroup("MasterMisc")]
    [HideInInspector()]
    public bool _BindMasterMisc = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(MiscViewModel);
        }
    }
    
    /// <summary>
    /// Returns the bound model as a MiscViewModel; the accessor's name differs from the class name,
    /// but it casts to the same type that ViewModelType returns.
    /// </summary>
    public MiscViewModel Misc {
        get {
            return ((MiscViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var casted = (MiscViewModel)model;
        casted.UserMisc = _UserMisc;
        casted.MasterMisc = _MasterMisc;
    }
    
    public override void Bind() {
        base.Bind();
        if (_BindMasterMisc) { ViewBindings.BindProperty<MasterMisc>(this, Misc.MasterMiscProperty, MasterMiscChanged, _MasterMiscOnlyWhenChanged); }
    }
    
    public virtual void MasterMiscChanged(MasterMisc arg1) {
    }
}
