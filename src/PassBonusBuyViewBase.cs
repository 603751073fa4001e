/*
 * Binds the purchase popup's IsBought view model property to the IsBoughtChanged hook.
 * InitializeViewModel copies the Inspector value _IsBought into the view model, and Bind
 * subscribes to the property only when _BindIsBought is true.
 */
using System;
using UnityEngine;
using UniRx;
using uFrame.MVVM.Bindings;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using uFrame.MVVM.Views;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Attributes;


public class PassBonusBuyViewBase : ViewBase{
    /// <summary>
    /// Inspector value that sets vm.IsBought when the view model is initialized.
    /// </summary>
    [UFGroup("View Model Properties")]
    [SerializeField()]
    [HideInInspector()]
    public bool _IsBought;

    /// <summary>
    /// Passed to BindProperty as its only-when-changed flag; FormerlySerializedAs keeps values
    /// saved under the old name.
    /// </summary>
    [SerializeField()]
    [HideInInspector()]
    [FormerlySerializedAs("_IsBoughtonlyWhenChanged")]
    [UFGroup("IsBought")]
    protected  bool _IsBoughtOnlyWhenChanged;

    /// <summary>
    /// When false, Bind skips the subscription and IsBoughtChanged is never called through it.
    /// </summary>
    [UFToggleGroup("IsBought")]
    [HideInInspector()]
    public bool _BindIsBought = true;

    public PassBonusBuyViewBase()
        : base() {
    }

    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType {
        get {
            return typeof(PassBonusBuyViewModel);
        }
    }
    
    public PassBonusBuyViewModel PassBonusBuy {
        get {
            return ((PassBonusBuyViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        PassBonusBuyViewModel vm = ((PassBonusBuyViewModel)(model));
        vm.IsBought = _IsBought;
    }
    
    public override void Bind() {
        base.Bind();
        if (_BindIsBought) {
            ViewBindings.BindProperty(this, this.PassBonusBuy.IsBoughtProperty, IsBoughtChanged, _IsBoughtOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// Empty hook for subclasses; PassBonusBuyView does not override it.
    /// </summary>
    public virtual void IsBoughtChanged(bool arg1) {
    }
}
