/*
 * Base view for a HeroCategoryViewModel. It seeds the view model's Master from the inspector,
 * binds the empty MasterChanged hook to the Master property, and sends a ClickThisCategory command
 * with this view model as Sender. Master is the only property this view seeds or binds, and
 * _BindMaster can switch that binding off.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UniRx;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using UnityEngine.Serialization;


public class HeroCategoryViewBase : ViewBase {
    
    [SerializeField()]
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    public MasterHeroCategory _Master;
    
    [SerializeField()]
    [UFGroup("Master")]
    [HideInInspector()]
    [FormerlySerializedAs("_MasteronlyWhenChanged")]
    protected bool _MasterOnlyWhenChanged = false;
    
    [HideInInspector()]
    [UFToggleGroup("Master")]
    public bool _BindMaster = true;
    
    /// <summary>
    /// This is the default identifier for this specific view.  The IViewResolvers use this value when taking your ViewModels and trying to find the appropriate View.
    /// </summary>
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(HeroCategoryViewModel);
        }
    }
    
    /// <summary>
    /// The ViewModel instance for HeroCategory
    /// </summary>
    public HeroCategoryViewModel HeroCategory {
        get {
            // A direct cast, so an attached view model of another type throws
            // InvalidCastException.
            return ((HeroCategoryViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        HeroCategoryViewModel vmCasted = ((HeroCategoryViewModel)(model));
        // Copied before Bind runs, so the Master binding starts from the inspector value.
        vmCasted.Master = this._Master;
    }
    
    public override void Bind() {
        base.Bind();
        // When _BindMaster is false, this block is skipped and MasterChanged is never called from
        // this view.
        if ((this._BindMaster == true)) {
            this.BindProperty(this.HeroCategory.MasterProperty, this.MasterChanged, _MasterOnlyWhenChanged);
        }
    }
    
    public virtual void MasterChanged(MasterHeroCategory arg1) {
    }
    
    public virtual void ExecuteClickThisCategory() {
        // Each call creates a new command, so repeated clicks reach subscribers as separate
        // commands.
        this.HeroCategory.ClickThisCategory.OnNext(new ClickThisCategoryCommand() {
            Sender = this.HeroCategory,
        });
    }
}
