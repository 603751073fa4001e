/*
 * Base view that links a LoginEventRewardViewModel to Unity for the login event reward panel. On
 * initialisation it copies the serialized inspector values into the view model. Bind then
 * subscribes the virtual handlers to the reward package and selected item properties, to the
 * reload command, and to the EventRewards collection, whose entries become child views. Subclasses
 * override the empty virtual handlers to react, and each subscription can be switched off by its
 * _Bind flag.
 */
using UnityEngine;
using System;
using UniRx;
using uFrame.MVVM.Services;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;

public class  LoginEventRewardViewBase : uFrame.MVVM.Views.ViewBase
{
    public LoginEventRewardViewBase()
    {
    }
    
    /// <summary>
    /// Serialized defaults, hidden in the inspector, that InitializeViewModel pushes into the view
    /// model before binding.
    /// </summary>
    [SerializeField, UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public LoginRewardItem _SelectedRewardItem;
    
    [SerializeField]
    [UnityEngine.HideInInspector]
    [UFGroup("View Model Properties")]
    public MasterLoginReward _RewardPackage;
    
    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType
    {
        get
        {
            return typeof(LoginEventRewardViewModel);
        }
    }
    
    /// <summary>
    /// Typed access to the bound view model. The cast throws if the attached view model is not a
    /// LoginEventRewardViewModel.
    /// </summary>
    public LoginEventRewardViewModel LoginEventReward
    {
        get
        {
            return ((LoginEventRewardViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        var casted = ((LoginEventRewardViewModel)(model));
        casted.SelectedRewardItem = this._SelectedRewardItem;
        casted.RewardPackage = this._RewardPackage;
    }
    
    /// <summary>
    /// Passed to BindProperty as its third argument for the RewardPackage binding.
    /// FormerlySerializedAs keeps values that were saved under the older field name.
    /// </summary>
    [UFGroup("RewardPackage")]
    [SerializeField]
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_RewardPackageonlyWhenChanged")]
    protected bool _RewardPackageOnlyWhenChanged;
    
    /// <summary>
    /// Transform under which BindToViewCollection places the child views created for EventRewards.
    /// </summary>
    [SerializeField]
    [UnityEngine.HideInInspector]
    [UFGroup("EventRewards")]
    [UnityEngine.Serialization.FormerlySerializedAs("_EventRewardsparent")]
    protected Transform _EventRewardsParent;
    
    [SerializeField]
    [UFGroup("EventRewards")]
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_EventRewardsviewFirst")]
    protected bool _EventRewardsViewFirst;
    
    [SerializeField]
    [UFGroup("SelectedRewardItem")]
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_SelectedRewardItemonlyWhenChanged")]
    protected bool _SelectedRewardItemOnlyWhenChanged;
    
    /// <summary>
    /// Each _Bind flag is true by default and gates one subscription in Bind. Turning a flag off
    /// means the matching handler is never called.
    /// </summary>
    [UFToggleGroup("RewardPackage")]
    [UnityEngine.HideInInspector]
    public bool _BindRewardPackage = true;
    
    [UFToggleGroup("ReloadLoginEventReward")]
    [UnityEngine.HideInInspector]
    public bool _BindReloadLoginEventReward = true;
    
    [UFToggleGroup("EventRewards")]
    [UnityEngine.HideInInspector]
    public bool _BindEventRewards = true;
    
    [UFToggleGroup("SelectedRewardItem")]
    [UnityEngine.HideInInspector]
    public bool _BindSelectedRewardItem = true;
    
    public override void Bind()
    {
        base.Bind();

        if ((this._BindRewardPackage == true))
        {
            this.BindProperty(this.LoginEventReward.RewardPackageProperty, (x)=> this.RewardPackageChanged(x), this._RewardPackageOnlyWhenChanged);
        }

        if ((this._BindEventRewards == true))
        {
            // New entries in EventRewards are turned into views through EventRewardsCreateView and
            // reported to EventRewardsAdded. Removed ones are reported to EventRewardsRemoved. The
            // parent transform and view-first flag are passed through as set in the inspector.
            this.BindToViewCollection(this.LoginEventReward.EventRewards, (x)=> this.EventRewardsCreateView(x)
            , (x)=> this.EventRewardsAdded(x)
            , (x)=> this.EventRewardsRemoved(x)
            , this._EventRewardsParent
            , this._EventRewardsViewFirst);
        }

        if ((this._BindSelectedRewardItem == true))
        {
            this.BindProperty(this.LoginEventReward.SelectedRewardItemProperty, (x)=> this.SelectedRewardItemChanged(x), this._SelectedRewardItemOnlyWhenChanged);
        }
        
        if ((this._BindReloadLoginEventReward == true))
        {
            this.BindCommandExecuted(this.LoginEventReward.ReloadLoginEventReward, (command)=> this.ReloadLoginEventRewardExecuted(command));
        }
    }
    
    public virtual void RewardPackageChanged(MasterLoginReward arg1)
    {
    }
    
    public virtual ViewBase EventRewardsCreateView(ViewModel viewModel)
    {
        // By default this delegates to InstantiateView for the given view model. Override it to
        // build a different view.
        return this.InstantiateView(viewModel);
    }
    
    public virtual void EventRewardsAdded(ViewBase view)
    {
    }
    
    public virtual void EventRewardsRemoved(ViewBase view)
    {
    }
    
    public virtual void SelectedRewardItemChanged(LoginRewardItem arg1)
    {
    }
    
    public virtual void ReloadLoginEventRewardExecuted(ReloadLoginEventRewardCommand command)
    {
    }
    
    public virtual void ExecuteReloadLoginEventReward()
    {
        // Pushes a new command onto the command stream, with this view's view model as Sender.
        // With _BindReloadLoginEventReward on, ReloadLoginEventRewardExecuted runs for it.
        LoginEventReward.ReloadLoginEventReward.OnNext(new ReloadLoginEventRewardCommand() {Sender=LoginEventReward});
    }
}
