/*
 * Base view for a MaterialInRankViewModel, which pairs a UserMaterial with a required count.
 * InitializeViewModel copies _Material and _NumberRequired into the model after the base runs.
 * Bind attaches MaterialChanged and NumberRequiredChanged, each only when its toggle is on and
 * each with its own OnlyWhenChanged flag. Both hooks are empty, so display is left to subclasses.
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


public class MaterialInRankViewBase : ViewBase {
    
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public UserMaterial _Material;
    
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public int _NumberRequired;
    
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("Material")]
    [FormerlySerializedAs("_MaterialonlyWhenChanged")]
    protected bool _MaterialOnlyWhenChanged = false;
    
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("NumberRequired")]
    [FormerlySerializedAs("_NumberRequiredonlyWhenChanged")]
    protected bool _NumberRequiredOnlyWhenChanged = false;
    
    [UFToggleGroup("Material")]
    [HideInInspector()]
    public bool _BindMaterial = true;
    
    [UFToggleGroup("NumberRequired")]
    [HideInInspector()]
    public bool _BindNumberRequired = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(MaterialInRankViewModel);
        }
    }
    
    public MaterialInRankViewModel MaterialInRank {
        get {
            return ((MaterialInRankViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var casted = (MaterialInRankViewModel)model;
        casted.Material = _Material;
        casted.NumberRequired = _NumberRequired;
    }
    
    public override void Bind() {
        base.Bind();
        // Both bindings read property objects from the model, so ViewModelObject must already hold
        // a MaterialInRankViewModel; otherwise the cast or the property access throws.
        if (_BindMaterial) { ViewBindings.BindProperty<UserMaterial>(this, MaterialInRank.MaterialProperty, MaterialChanged, _MaterialOnlyWhenChanged); }
        if (_BindNumberRequired) { ViewBindings.BindProperty<int>(this, MaterialInRank.NumberRequiredProperty, NumberRequiredChanged, _NumberRequiredOnlyWhenChanged); }
    }
    
    public virtual void MaterialChanged(UserMaterial arg1) {
    }
    
    public virtual void NumberRequiredChanged(int arg1) {
    }
}
