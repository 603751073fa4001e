/*
 * Base view for raid stage info. On initialization it copies an inspector-set RaidStage into the
 * view model. It then binds the Raid property to RaidChanged and the Users collection to child
 * views. Each binding has a toggle that can switch it off, and the hooks are empty or default so
 * subclasses can override them.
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

public class RaidStageInfoViewBase : uFrame.MVVM.Views.ViewBase
{
    
    /// <summary>
    /// Inspector value written into the view model's Raid during initialization, replacing whatever
    /// the model held.
    /// </summary>
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public RaidStage _Raid;
    
    /// <summary>
    /// Passed to BindProperty as the only-when-changed flag for the Raid binding.
    /// </summary>
    [SerializeField]
    [FormerlySerializedAs("_RaidonlyWhenChanged")]
    [HideInInspector]
    [UFGroup("Raid")]
    protected bool _RaidOnlyWhenChanged;
    
    [SerializeField]
    [FormerlySerializedAs("_Usersparent")]
    [HideInInspector]
    [UFGroup("Users")]
    protected UnityEngine.Transform _UsersParent;
    
    [SerializeField]
    [FormerlySerializedAs("_UsersviewFirst")]
    [HideInInspector]
    [UFGroup("Users")]
    protected  bool _UsersViewFirst;
    
    [UFToggleGroup("Raid")]
    [HideInInspector]
    public bool _BindRaid = true;
    
    [UFToggleGroup("Users")]
    [HideInInspector]
    public bool _BindUsers = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType {
        get {
            return typeof(RaidStageInfoViewModel);
        }
    }
    
    public RaidStageInfoViewModel RaidStageInfo {
        get {
            return (RaidStageInfoViewModel)(ViewModelObject);
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        // The cast assumes the model matches ViewModelType; any other type throws here.
        RaidStageInfoViewModel concreteModel = ((RaidStageInfoViewModel)(model));
        concreteModel.Raid = this._Raid;
    }
    
    /// <summary>
    /// Binds the ViewModel
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (_BindRaid) {
            // RaidChanged receives each Raid value that the property binding delivers.
            this.BindProperty(this.RaidStageInfo.RaidProperty, this.RaidChanged, this._RaidOnlyWhenChanged);
        }
        if (_BindUsers) {
            this.BindToViewCollection(this.RaidStageInfo.Users, UsersCreateView, UsersAdded, UsersRemoved, this._UsersParent, this._UsersViewFirst);
        }
    }
    
    /// <summary>
    /// Called when the Raid is changed
    /// </summary>
    /// <param name="arg1">Raid</param>
    public virtual void RaidChanged(RaidStage arg1) {
    }

    public virtual uFrame.MVVM.Views.ViewBase UsersCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel){
        return this.InstantiateView(viewModel);
    }
    public virtual void UsersAdded(uFrame.MVVM.Views.ViewBase view){
    }
    public virtual void UsersRemoved(uFrame.MVVM.Views.ViewBase view){
    }

    
    public virtual void ExecuteReloadRaidStageInfo() {
        // Raises the reload command with the bound view model as Sender.
        this.RaidStageInfo.ReloadRaidStageInfo.OnNext(new ReloadRaidStageInfoCommand(){ Sender = this.RaidStageInfo } );
    }
}
