/*
 * Unity view base for a raid battle result screen. It keeps two integer damage values set in the
 * inspector and copies them into a RaidBattleResultViewModel when the view model is initialized.
 * If enabled, it then subscribes the DamChanged and TotalDamChanged hooks to that model's
 * properties, and subclasses override those empty hooks to update the display.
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
public class RaidBattleResultViewBase : ViewBase {
    
    /// <summary>
    /// Inspector seed for the model's TotalDam. It is read only in InitializeViewModel, so later
    /// edits to this field do not reach a model that is already initialized.
    /// </summary>
    [SerializeField()]
    [HideInInspector()]
    [UFGroup("View Model Properties")]
    public System.Int32 _TotalDam;
    
    [SerializeField()]
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    public System.Int32 _Dam;
    
    /// <summary>
    /// Passed to BindProperty as its only-when-changed option for Dam. FormerlySerializedAs keeps
    /// values that were saved under the older lowercase spelling.
    /// </summary>
    [HideInInspector()]
    [UFGroup("Dam")]
    [SerializeField()]
    [FormerlySerializedAs("_DamonlyWhenChanged")]
    protected System.Boolean _DamOnlyWhenChanged = false;
    
    [HideInInspector()]
    [UFGroup("TotalDam")]
    [SerializeField()]
    [FormerlySerializedAs("_TotalDamonlyWhenChanged")]
    protected System.Boolean _TotalDamOnlyWhenChanged = false;
    
    /// <summary>
    /// When false, Bind skips the Dam subscription entirely, and this class never wires DamChanged.
    /// </summary>
    [HideInInspector()]
    [UFToggleGroup("Dam")]
    public System.Boolean _BindDam = true;
    
    [HideInInspector()]
    [UFToggleGroup("TotalDam")]
    public System.Boolean _BindTotalDam = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType {
        get {
            return typeof(RaidBattleResultViewModel);
        }
    }
    
    public RaidBattleResultViewModel RaidBattleResult {
        get {
            // This is a direct cast, so it throws InvalidCastException if the bound model is a
            // different view model type.
            return (RaidBattleResultViewModel)ViewModelObject;
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var casted = (RaidBattleResultViewModel)model;
        // Seeds the model from the inspector values before any binding exists; for example, _Dam
        // set to 250 makes casted.Dam 250.
        casted.TotalDam = this._TotalDam;
        casted.Dam = this._Dam;
    }
    
    /// <summary>
    /// Binds the view model to the current view.  This method is called by the view manager automatically.
    ///             If overriden, the base method must be called.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (_BindDam) {
            this.BindProperty(RaidBattleResult.DamProperty, DamChanged, _DamOnlyWhenChanged);
        }
        if (_BindTotalDam) {
            this.BindProperty(RaidBattleResult.TotalDamProperty, TotalDamChanged, _TotalDamOnlyWhenChanged);
        }
    }
    
    public virtual void DamChanged(System.Int32 arg1) {
    }
    
    public virtual void TotalDamChanged(System.Int32 arg1) {
    }
}
