/*
 * Sets PassBonusBuySuccessViewModel as the view model type for the purchase-success popup and
 * exposes it as PassBonusBuySuccess, a cast of ViewModelObject. It adds no bindings of its own.
 */
using System;
using UnityEngine;
using UniRx;
using uFrame.MVVM.Bindings;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.MVVM.Views;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Attributes;


public class PassBonusBuySuccessViewBase : ViewBase{

    public PassBonusBuySuccessViewBase()
        : base() {
    }

    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType {
        get {
            return typeof(PassBonusBuySuccessViewModel);
        }
    }
    
    /// <summary>
    /// The cast throws if ViewModelObject is some other type, and returns null when there is no
    /// view model.
    /// </summary>
    public PassBonusBuySuccessViewModel PassBonusBuySuccess {
        get {
            return ((PassBonusBuySuccessViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    public override void Bind() {
        base.Bind();
    }
}
