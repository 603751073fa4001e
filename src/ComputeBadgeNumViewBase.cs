/*
 * Seeds a ComputeBadgeNumViewModel with the inspector string _Types at initialization and adds no
 * bindings of its own. Any reaction to the model must come from a subclass or from the base class.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Attributes;


public class ComputeBadgeNumViewBase : ViewBase {
    
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    public string _Types;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(ComputeBadgeNumViewModel);
        }
    }
    
    public ComputeBadgeNumViewModel ComputeBadgeNum {
        get {
            // Casts ViewModelObject: null stays null, and any other view model type throws
            // InvalidCastException.
            return ((ComputeBadgeNumViewModel)(this.ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        ComputeBadgeNumViewModel ViewModel = ((ComputeBadgeNumViewModel)(model));
        ViewModel.Types = this._Types;
    }
    
    public override void Bind() {
        base.Bind();
    }
}
