/*
 * Base view for a ConfirmMaterialRankupViewModel. It seeds the model's Gold from a serialized
 * inspector value, then binds Gold changes and the Materials collection to overridable hooks.
 * InitializeViewModel runs the base first, then casts the model and copies _Gold into it. Bind
 * also runs the base first, then attaches each binding only when its _Bind toggle is set. The hook
 * methods are empty here, so subclasses supply the behaviour; MaterialsCreateView alone has a
 * default, which creates one view per item through InstantiateView.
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


public class ConfirmMaterialRankupViewBase : ViewBase {
    
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public int _Gold;

    [FormerlySerializedAs("_GoldonlyWhenChanged")]
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("Gold")]
    protected bool _GoldOnlyWhenChanged = false;

    [UFGroup("Materials")]
    [FormerlySerializedAs("_Materialsparent")]
    [HideInInspector()]
    [SerializeField()]
    protected Transform _MaterialsParent = null;

    [UFGroup("Materials")]
    [FormerlySerializedAs("_MaterialsviewFirst")]
    [HideInInspector()]
    [SerializeField()]
    protected bool _MaterialsViewFirst = false;

    [UFToggleGroup("Gold")]
    [HideInInspector()]
    public bool _BindGold = true;
    
    [UFToggleGroup("Materials")]
    [HideInInspector()]
    public bool _BindMaterials = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(ConfirmMaterialRankupViewModel);
        }
    }
    
    public ConfirmMaterialRankupViewModel ConfirmMaterialRankup {
        get {
            return ((ConfirmMaterialRankupViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        // The cast throws InvalidCastException if the model passed in is of another type;
        // ViewModelType names the type that is expected.
        var casted = (ConfirmMaterialRankupViewModel)model;
        casted.Gold = _Gold;
    }
    
    public override void Bind() {
        base.Bind();
        if (_BindGold) { ViewBindings.BindProperty<int>(this, ConfirmMaterialRankup.GoldProperty, GoldChanged, _GoldOnlyWhenChanged); }
        // BindToViewCollection receives the factory and both callbacks along with _MaterialsParent
        // and _MaterialsViewFirst; a subclass can override MaterialsCreateView to choose a
        // different view.
        if (_BindMaterials) { ViewBindings.BindToViewCollection(this, ConfirmMaterialRankup.Materials, MaterialsCreateView, MaterialsAdded, MaterialsRemoved, _MaterialsParent, _MaterialsViewFirst); }
    }
    
    public virtual void GoldChanged(int arg1) {
    }
    
    public virtual ViewBase MaterialsCreateView(ViewModel viewModel) {
        return InstantiateView(viewModel);
    }
    
    public virtual void MaterialsAdded(ViewBase view) {
    }
    
    public virtual void MaterialsRemoved(ViewBase view) {
    }
}
