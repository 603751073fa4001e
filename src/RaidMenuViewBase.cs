/*
 * Unity view base for the raid menu. It binds the RaidMenuViewModel's Raids collection to child
 * views placed under a parent chosen in the inspector. Virtual hooks let a subclass create each
 * child view and react when one is added or removed. There are no seeded values or commands, so
 * InitializeViewModel only calls the base.
 */
using System;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
#pragma warning disable 67
#pragma warning disable 219
public class RaidMenuViewBase : ViewBase {
    
    [HideInInspector()]
    [SerializeField()]
    [FormerlySerializedAs("_Raidsparent")]
    [UFGroup("Raids")]
    protected Transform _RaidsParent;
    
    [SerializeField()]
    [FormerlySerializedAs("_RaidsviewFirst")]
    [UFGroup("Raids")]
    [HideInInspector()]
    protected System.Boolean _RaidsViewFirst = false;
    
    /// <summary>
    /// When false, Bind leaves the Raids collection unbound, so this class creates no child views
    /// for it.
    /// </summary>
    [UFToggleGroup("Raids")]
    [HideInInspector()]
    public System.Boolean _BindRaids = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType {
        get {
            return typeof(RaidMenuViewModel);
        }
    }
    
    public RaidMenuViewModel RaidMenu {
        get {
            return (RaidMenuViewModel)ViewModelObject;
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    /// <summary>
    /// Binds the view model to the current view.  This method is called by the view manager automatically.
    ///             If overriden, the base method must be called.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (_BindRaids) {
            this.BindToViewCollection(RaidMenu.Raids, RaidsCreateView, RaidsAdded, RaidsRemoved, _RaidsParent, _RaidsViewFirst);
        }
    }
    
    /// <summary>
    /// Builds the child view for one raid view model through InstantiateView; override this method
    /// to build it another way.
    /// </summary>
    public virtual ViewBase RaidsCreateView(ViewModel viewModel) {
        return base.InstantiateView(viewModel);
    }
    
    public virtual void RaidsAdded(ViewBase view) {
    }
    
    public virtual void RaidsRemoved(ViewBase view) {
    }
}
