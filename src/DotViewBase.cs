/*
 * Ties a view to DotViewModel with no serialized fields, no initial values and no bindings. The
 * overrides only declare the model type; every other step defers to ViewBase.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Attributes;


public class DotViewBase : ViewBase {
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(DotViewModel);
        }
    }
    
    public DotViewModel Dot {
        get {
            return ((DotViewModel)(this.ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    public override void Bind() {
        base.Bind();
    }
}
