/*
 * Base view for an equipment rank-up screen, tied to an EquipRankUpViewModel. InitializeViewModel
 * copies the inspector-assigned BaseEquip view's model into the view model, and Bind then
 * subscribes up to three property callbacks, each gated by its own toggle. The callbacks are empty
 * virtual hooks for a subclass to override. ExecuteStartRankUpEquip sends a command back to the
 * view model.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;

public partial class EquipRankUpViewBase : ViewBase {
    
    /// <summary>
    /// Holds a view, not a view model; InitializeViewModel resolves it through ViewService, and
    /// leaving it null leaves BaseEquip null.
    /// </summary>
    [SerializeField, HideInInspector, UFGroup("View Model Properties")]
    public ViewBase _BaseEquip;
    
    /// <summary>
    /// Passed as the last argument of the BaseEquip BindProperty call; FormerlySerializedAs keeps
    /// values saved under the older field name.
    /// </summary>
    [FormerlySerializedAs("_BaseEquiponlyWhenChanged"), UFGroup("BaseEquip"), SerializeField, HideInInspector]
    protected bool _BaseEquipOnlyWhenChanged;
    
    /// <summary>
    /// When false, Bind skips the BaseEquip subscription, so BaseEquipChanged gets no calls from
    /// this binding.
    /// </summary>
    [UFToggleGroup("BaseEquip"), HideInInspector]
    public bool _BindBaseEquip = true;
    
    [FormerlySerializedAs("_SuccessRateonlyWhenChanged"), UFGroup("SuccessRate"), SerializeField, HideInInspector]
    protected bool _SuccessRateOnlyWhenChanged;
    
    [UFToggleGroup("SuccessRate"), HideInInspector]
    public bool _BindSuccessRate = true;
    
    [FormerlySerializedAs("_RequireGoldonlyWhenChanged"), UFGroup("RequireGold"), SerializeField, HideInInspector]
    protected bool _RequireGoldOnlyWhenChanged;
    
    [UFToggleGroup("RequireGold"), HideInInspector]
    public bool _BindRequireGold = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(EquipRankUpViewModel);
        }
    }
    
    public EquipRankUpViewModel EquipRankUp {
        get {
            // A direct cast, so it throws if ViewModelObject holds another view-model type; null
            // passes through as null.
            return ((EquipRankUpViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var vm = ((EquipRankUpViewModel)(model));
        // The `as` cast gives null when the fetched view model is not an EquipViewModel.
        vm.BaseEquip = ((_BaseEquip == null) ? null : ViewService.FetchViewModel(_BaseEquip) as EquipViewModel);
    }
    
    // Then bindings
    
    /// <summary>
    /// Bind the view to the view model
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (_BindBaseEquip) {
            ViewBindings.BindProperty(this, EquipRankUp.BaseEquipProperty, BaseEquipChanged, _BaseEquipOnlyWhenChanged);
        }
        
        if (_BindSuccessRate) {
            ViewBindings.BindProperty(this, EquipRankUp.SuccessRateProperty, SuccessRateChanged, _SuccessRateOnlyWhenChanged);
        }
        
        if (_BindRequireGold) {
            ViewBindings.BindProperty(this, EquipRankUp.RequireGoldProperty, RequireGoldChanged, _RequireGoldOnlyWhenChanged);
        }
        
    }
    
    /// <summary>
    /// Called when the BaseEquip property has been changed
    /// </summary>
    public virtual void BaseEquipChanged(EquipViewModel arg1) {
    }
    
    /// <summary>
    /// Called when the SuccessRate property has been changed
    /// </summary>
    public virtual void SuccessRateChanged(float arg1) {
    }
    
    /// <summary>
    /// Called when the RequireGold property has been changed
    /// </summary>
    public virtual void RequireGoldChanged(int arg1) {
    }
    
    /// <summary>
    /// This will execute the StartRankUpEquip command on EquipRankUp
    /// </summary>
    public virtual void ExecuteStartRankUpEquip() {
        // Each call creates a fresh command whose Sender is EquipRankUp, with no Argument set, and
        // pushes it to the command's subscribers through OnNext.
        EquipRankUp.StartRankUpEquip.OnNext(new StartRankUpEquipCommand(){Sender = EquipRankUp});
    }
}
