/*
 * Extends the inherited confirm popup for selling heroes: it seeds Price and Topaz from inspector
 * fields, binds both to change hooks, and builds one child view per SellHeroList entry.
 * InitializeViewModel runs once on a new model and copies the two amounts. Bind then subscribes
 * the hooks, so TopazChanged and PriceChanged receive values the model reports afterwards. The
 * collection views go under _SellHeroListParent.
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


public class PopupConfirmSellHeroViewBase : PopupConfirmCommonView {
    
    /// <summary>
    /// Starting amounts copied into the model by InitializeViewModel.
    /// </summary>
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public decimal _Price;
    
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public decimal _Topaz;
    
    /// <summary>
    /// Passed to BindProperty for Topaz; it decides whether TopazChanged fires on every assignment
    /// or only when the amount differs. _PriceOnlyWhenChanged does the same for Price.
    /// </summary>
    [UnityEngine.SerializeField()]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_TopazonlyWhenChanged")]
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("Topaz")]
    protected bool _TopazOnlyWhenChanged;
    
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("Price")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_PriceonlyWhenChanged")]
    protected bool _PriceOnlyWhenChanged;
    
    /// <summary>
    /// Transform that receives the views created for SellHeroList; passed with
    /// _SellHeroListViewFirst to BindToViewCollection.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_SellHeroListparent")]
    [uFrame.MVVM.Attributes.UFGroup("SellHeroList")]
    [UnityEngine.SerializeField()]
    protected UnityEngine.Transform _SellHeroListParent;
    
    [uFrame.MVVM.Attributes.UFGroup("SellHeroList")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_SellHeroListviewFirst")]
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    protected bool _SellHeroListViewFirst;
    
    /// <summary>
    /// Each flag gates one binding in Bind; all default to true.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("Topaz")]
    public bool _BindTopaz = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("Price")]
    public bool _BindPrice = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("SellHeroList")]
    public bool _BindSellHeroList = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType {
        get {
            return typeof(PopupConfirmSellHeroViewModel);
        }
    }
    
    /// <summary>
    /// Direct cast of the attached view model; it throws for another model type and returns null
    /// when none is attached.
    /// </summary>
    public PopupConfirmSellHeroViewModel PopupConfirmSellHero {
        get {
            return ((PopupConfirmSellHeroViewModel)(this.ViewModelObject));
        }
    }
    
    /// <summary>
    /// The base seeds the inherited fields first, then the cast assumes model is a
    /// PopupConfirmSellHeroViewModel before Price and Topaz are copied.
    /// </summary>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        PopupConfirmSellHeroViewModel popupConfirmSellHeroViewModel = ((PopupConfirmSellHeroViewModel)(model));
        popupConfirmSellHeroViewModel.Price = this._Price;
        popupConfirmSellHeroViewModel.Topaz = this._Topaz;
    }
    
    /// <summary>
    /// Topaz is bound before Price, and the collection is bound last.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (this._BindTopaz) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.PopupConfirmSellHero.TopazProperty, this.TopazChanged, this._TopazOnlyWhenChanged);
        }
        if (this._BindPrice) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.PopupConfirmSellHero.PriceProperty, this.PriceChanged, this._PriceOnlyWhenChanged);
        }
        if (this._BindSellHeroList) {
            uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection(this, this.PopupConfirmSellHero.SellHeroList, this.SellHeroListCreateView, this.SellHeroListAdded, this.SellHeroListRemoved, this._SellHeroListParent, this._SellHeroListViewFirst);
        }
    }
    
    /// <summary>
    /// Empty hooks for a subclass to show the amounts; arg1 is the value the property reports.
    /// </summary>
    public virtual void TopazChanged(decimal arg1) {
    }
    
    public virtual void PriceChanged(decimal arg1) {
    }
    
    /// <summary>
    /// Default factory for SellHeroList views; InstantiateView builds one view per entry's view
    /// model.
    /// </summary>
    public virtual uFrame.MVVM.Views.ViewBase SellHeroListCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        return base.InstantiateView(viewModel);
    }
    
    public virtual void SellHeroListAdded(uFrame.MVVM.Views.ViewBase view) {
    }
    
    public virtual void SellHeroListRemoved(uFrame.MVVM.Views.ViewBase view) {
    }
}
