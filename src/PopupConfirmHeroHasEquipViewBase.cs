/*
 * Extends the inherited confirm popup so it shows one child view per entry of the view model's
 * HeroIcons collection. Bind creates each icon view through HeroIconsCreateView under
 * _HeroIconsParent, then reports additions and removals to two empty hooks a subclass can
 * override.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using UnityEngine.UI;
using uFrame.Kernel;
using TMPro;
using uFrame.MVVM.Views;
using UnityEngine.Serialization;
using uFrame.Attributes;


public class PopupConfirmHeroHasEquipViewBase : PopupConfirmCommonView {
    
    /// <summary>
    /// Transform that receives the created icon views; it is passed with _HeroIconsViewFirst to
    /// BindToViewCollection.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_HeroIconsparent")]
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("HeroIcons")]
    [UnityEngine.SerializeField()]
    protected UnityEngine.Transform _HeroIconsParent;
    
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_HeroIconsviewFirst")]
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("HeroIcons")]
    [UnityEngine.SerializeField()]
    protected bool _HeroIconsViewFirst;
    
    /// <summary>
    /// When cleared, Bind skips the HeroIcons binding, so no icon views are created and neither
    /// hook is called.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("HeroIcons")]
    [UnityEngine.HideInInspector()]
    public bool _BindHeroIcons = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType {
        get {
            return typeof(PopupConfirmHeroHasEquipViewModel);
        }
    }
    
    /// <summary>
    /// Direct cast of the attached view model; it throws for another model type and returns null
    /// when none is attached.
    /// </summary>
    public PopupConfirmHeroHasEquipViewModel PopupConfirmHeroHasEquip {
        get {
            return ((PopupConfirmHeroHasEquipViewModel)(this.ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    public override void Bind() {
        base.Bind();
        if (this._BindHeroIcons) {
            uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection(this, this.PopupConfirmHeroHasEquip.HeroIcons, this.HeroIconsCreateView, this.HeroIconsAdded, this.HeroIconsRemoved, this._HeroIconsParent, this._HeroIconsViewFirst);
        }
    }
    
    /// <summary>
    /// Default factory: InstantiateView builds a view for each icon view model, and an override can
    /// change how icons are made.
    /// </summary>
    public virtual uFrame.MVVM.Views.ViewBase HeroIconsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        return base.InstantiateView(viewModel);
    }
    
    public virtual void HeroIconsAdded(uFrame.MVVM.Views.ViewBase view) {
    }
    
    public virtual void HeroIconsRemoved(uFrame.MVVM.Views.ViewBase view) {
    }
}
