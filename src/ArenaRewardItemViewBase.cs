/*
 * Base view for an arena reward entry. Values set in the inspector seed an
 * ArenaRewardItemViewModel when it is initialized, and Bind then subscribes handlers to the view
 * model's reactive properties. Each property has a _BindX switch that decides whether its
 * subscription is made, and a protected flag that is forwarded to the binding call. The handlers
 * are empty virtual methods, so a subclass overrides only the ones it needs. The ArenaRewardItem
 * accessor gives both steps the typed view model.
 */
using System;
using UnityEngine.Serialization;
using UnityEngine;
using uFrame.MVVM.Attributes;
using UniRx;

public class ArenaRewardItemViewBase : uFrame.MVVM.Views.ViewBase {
    
    /// <summary>
    /// Copied into the view model's PointRequest in InitializeViewModel. It is hidden from the
    /// default inspector, and UFGroup places it under the View Model Properties group.
    /// </summary>
    [UnityEngine.SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public int _PointRequest;
    
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [HideInInspector]
    public int _Ruby;
    
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [HideInInspector]
    public int _Topaz;
    
    /// <summary>
    /// Declared long to match the long GradeIconProperty bound in Bind.
    /// </summary>
    [UnityEngine.SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public long _GradeIcon;
    
    /// <summary>
    /// Forwarded as the last argument of the Reward BindProperty call. FormerlySerializedAs keeps
    /// data that was saved under the older lowercase name.
    /// </summary>
    [UnityEngine.SerializeField]
    [UFGroup("Reward")]
    [HideInInspector]
    [FormerlySerializedAs("_RewardonlyWhenChanged")]
    protected bool _RewardOnlyWhenChanged;
    
    [UnityEngine.SerializeField]
    [HideInInspector]
    [UFGroup("Ruby")]
    [FormerlySerializedAs("_RubyonlyWhenChanged")]
    protected bool _RubyOnlyWhenChanged;
    
    [UnityEngine.SerializeField]
    [HideInInspector]
    [UFGroup("Topaz")]
    [FormerlySerializedAs("_TopazonlyWhenChanged")]
    protected bool _TopazOnlyWhenChanged;
    
    [UFGroup("GradeIcon")]
    [UnityEngine.SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_GradeIcononlyWhenChanged")]
    protected bool _GradeIconOnlyWhenChanged;
    
    [UFGroup("PointRequest")]
    [UnityEngine.SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_PointRequestonlyWhenChanged")]
    protected bool _PointRequestOnlyWhenChanged;
    
    /// <summary>
    /// When a switch is false, its property is never subscribed, so the binding never calls its
    /// Changed handler. All five default to true.
    /// </summary>
    [HideInInspector]
    [UFToggleGroup("Reward")]
    public bool _BindReward = true;
    
    [UFToggleGroup("Ruby")]
    [HideInInspector]
    public bool _BindRuby = true;
    
    [UFToggleGroup("Topaz")]
    [HideInInspector]
    public bool _BindTopaz = true;
    
    [UFToggleGroup("GradeIcon")]
    [HideInInspector]
    public bool _BindGradeIcon = true;
    
    [UFToggleGroup("PointRequest")]
    [HideInInspector]
    public bool _BindPointRequest = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(ArenaRewardItemViewModel);
        }
    }
    
    /// <summary>
    /// Direct cast of ViewModelObject. It throws InvalidCastException if another view model type is
    /// attached, and yields null if none is, in which case the property accesses in Bind fail.
    /// </summary>
    public ArenaRewardItemViewModel ArenaRewardItem {
        get {
            return ((ArenaRewardItemViewModel)(ViewModelObject));
        }
    }
    
    /// <summary>
    /// Copies the four serialized values after the base setup. Reward has no serialized field, so
    /// it keeps whatever value the view model already holds.
    /// </summary>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        ArenaRewardItemViewModel viewModel = ((ArenaRewardItemViewModel)(model));
        viewModel.PointRequest = this._PointRequest;
        viewModel.Ruby = this._Ruby;
        viewModel.Topaz = this._Topaz;
        viewModel.GradeIcon = this._GradeIcon;
    }
    
    /// <summary>
    /// The base binding runs first. Each of the five subscriptions then depends only on its own
    /// switch, so any subset can be disabled without affecting the rest.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (this._BindReward) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<string>(this, ArenaRewardItem.RewardProperty, RewardChanged, this._RewardOnlyWhenChanged);
        }
        if (this._BindRuby) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<int>(this, ArenaRewardItem.RubyProperty, RubyChanged, this._RubyOnlyWhenChanged);
        }
        if (this._BindTopaz) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<int>(this, ArenaRewardItem.TopazProperty, TopazChanged, this._TopazOnlyWhenChanged);
        }
        if (this._BindGradeIcon) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<long>(this, ArenaRewardItem.GradeIconProperty, GradeIconChanged, this._GradeIconOnlyWhenChanged);
        }
        if (this._BindPointRequest) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<int>(this, ArenaRewardItem.PointRequestProperty, PointRequestChanged, this._PointRequestOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// Empty hooks for subclasses; the argument is the property value that the binding passes in.
    /// </summary>
    public virtual void RewardChanged(string arg1) {
    }
    
    public virtual void RubyChanged(int arg1) {
    }
    
    public virtual void TopazChanged(int arg1) {
    }
    
    public virtual void GradeIconChanged(long arg1) {
    }
    
    public virtual void PointRequestChanged(int arg1) {
    }
}
