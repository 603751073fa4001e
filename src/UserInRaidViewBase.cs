/*
 * Base view for one user in a raid. It seeds the view model's AttackerId and Raid from inspector
 * fields. It calls SetupUserInRaidExecuted whenever the SetupUserInRaid command runs and forwards
 * AttackerId changes to AttackerIdChanged. Each binding can be switched off by its toggle, and
 * ExecuteSetupUserInRaid raises the setup command with the view model as Sender.
 */
using System;



using UnityEngine;
using UnityEngine.Serialization;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;

using uFrame.Kernel;

using UnityEngine.UI;
using UniRx;

public class UserInRaidViewBase : uFrame.MVVM.Views.ViewBase
{
    
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public RaidStage _Raid;
    
    /// <summary>
    /// Inspector value copied into the view model's AttackerId during initialization.
    /// </summary>
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public long _AttackerId;
    
    /// <summary>
    /// Passed to BindProperty as the only-when-changed flag for AttackerId.
    /// </summary>
    [SerializeField]
    [FormerlySerializedAs("_AttackerIdonlyWhenChanged")]
    [HideInInspector]
    [UFGroup("AttackerId")]
    protected bool _AttackerIdOnlyWhenChanged;
    
    [UFToggleGroup("SetupUserInRaid")]
    [HideInInspector]
    public bool _BindSetupUserInRaid = true;
    
    [UFToggleGroup("AttackerId")]
    [HideInInspector]
    public bool _BindAttackerId = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType {
        get {
            return typeof(UserInRaidViewModel);
        }
    }
    
    public UserInRaidViewModel UserInRaid {
        get {
            return (UserInRaidViewModel)(ViewModelObject);
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        UserInRaidViewModel concreteModel = ((UserInRaidViewModel)(model));
        // Both inspector values overwrite what the model held, AttackerId first and then Raid.
        concreteModel.AttackerId = this._AttackerId;
        concreteModel.Raid = this._Raid;
    }
    
    /// <summary>
    /// Binds the ViewModel
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (_BindSetupUserInRaid) {
            // Observes the setup command itself, so the hook runs for every execution, including
            // ones raised elsewhere.
            this.BindCommandExecuted(this.UserInRaid.SetupUserInRaid, SetupUserInRaidExecuted);
        }
        if (_BindAttackerId) {
            // AttackerIdChanged receives each attacker id that the property binding delivers.
            this.BindProperty(this.UserInRaid.AttackerIdProperty, this.AttackerIdChanged, this._AttackerIdOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// Called when the SetupUserInRaid is executed via a command.
    /// </summary>
    /// <param name="command">
    /// SetupUserInRaid
    /// </param>
    public virtual void SetupUserInRaidExecuted(SetupUserInRaidCommand command) {
    }
    
    /// <summary>
    /// Called when the AttackerId is changed
    /// </summary>
    /// <param name="arg1">AttackerId</param>
    public virtual void AttackerIdChanged(long arg1) {
    }

    
    public virtual void ExecuteSetupUserInRaid() {
        // Sender is the bound view model, so the setup handler knows which user entry raised it.
        this.UserInRaid.SetupUserInRaid.OnNext(new SetupUserInRaidCommand(){ Sender = this.UserInRaid } );
    }
}
