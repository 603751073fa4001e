/*
 * Base view for one raid stage row. It seeds the view model's UserRaid from an inspector field and
 * wires four buttons (share, show info, start and get reward) to their commands. It also forwards
 * UserRaid changes to a hook and listens for the TimeOutThisRaid command. Each binding has its own
 * toggle and is skipped when that toggle is off. The Execute methods raise any of the five
 * commands from code, each with the view model as Sender.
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

public class RaidStageItemViewBase : uFrame.MVVM.Views.ViewBase
{
    
    /// <summary>
    /// Copied into the view model's UserRaid during initialization, replacing the model's value.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    [UFGroup("View Model Properties")]
    public RaidStage _UserRaid;
    
    /// <summary>
    /// Button wired to ShareThisRaid in Bind; the former serialized name keeps existing scene
    /// references working.
    /// </summary>
    [SerializeField]
    [FormerlySerializedAs("_ShareThisRaidbutton")]
    [HideInInspector]
    [UFGroup("ShareThisRaid")]
    protected Button _ShareThisRaidButton;
    
    [SerializeField]
    [FormerlySerializedAs("_ShowInfoThisRaidbutton")]
    [HideInInspector]
    [UFGroup("ShowInfoThisRaid")]
    protected Button _ShowInfoThisRaidButton;
    
    [SerializeField]
    [FormerlySerializedAs("_UserRaidonlyWhenChanged")]
    [HideInInspector]
    [UFGroup("UserRaid")]
    protected bool _UserRaidOnlyWhenChanged;
    
    [SerializeField]
    [FormerlySerializedAs("_StartThisRaidbutton")]
    [HideInInspector]
    [UFGroup("StartThisRaid")]
    protected Button _StartThisRaidButton;
    
    [SerializeField]
    [FormerlySerializedAs("_GetRewardThisRaidbutton")]
    [HideInInspector]
    [UFGroup("GetRewardThisRaid")]
    protected Button _GetRewardThisRaidButton;
    
    [UFToggleGroup("ShareThisRaid")]
    [HideInInspector]
    public bool _BindShareThisRaid = true;
    
    [UFToggleGroup("ShowInfoThisRaid")]
    [HideInInspector]
    public bool _BindShowInfoThisRaid = true;
    
    [UFToggleGroup("UserRaid")]
    [HideInInspector]
    public bool _BindUserRaid = true;
    
    [UFToggleGroup("StartThisRaid")]
    [HideInInspector]
    public bool _BindStartThisRaid = true;
    
    [UFToggleGroup("GetRewardThisRaid")]
    [HideInInspector]
    public bool _BindGetRewardThisRaid = true;
    
    /// <summary>
    /// The timeout has no button; this toggle only decides whether TimeOutThisRaidExecuted runs
    /// when the command fires.
    /// </summary>
    [UFToggleGroup("TimeOutThisRaid")]
    [HideInInspector]
    public bool _BindTimeOutThisRaid = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType {
        get {
            return typeof(RaidStageItemViewModel);
        }
    }
    
    public RaidStageItemViewModel RaidStageItem {
        get {
            return (RaidStageItemViewModel)(ViewModelObject);
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        RaidStageItemViewModel concreteModel = ((RaidStageItemViewModel)(model));
        // The cast throws if the model is not a RaidStageItemViewModel.
        concreteModel.UserRaid = this._UserRaid;
    }
    
    /// <summary>
    /// Binds the ViewModel
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (_BindShareThisRaid) {
            // A click on this button raises ShareThisRaid on the bound view model.
            this.BindButtonToCommand(this._ShareThisRaidButton, this.RaidStageItem.ShareThisRaid);
        }
        if (_BindShowInfoThisRaid) {
            this.BindButtonToCommand(this._ShowInfoThisRaidButton, this.RaidStageItem.ShowInfoThisRaid);
        }
        if (_BindUserRaid) {
            this.BindProperty(this.RaidStageItem.UserRaidProperty, this.UserRaidChanged, this._UserRaidOnlyWhenChanged);
        }
        if (_BindStartThisRaid) {
            this.BindButtonToCommand(this._StartThisRaidButton, this.RaidStageItem.StartThisRaid);
        }
        if (_BindGetRewardThisRaid) {
            this.BindButtonToCommand(this._GetRewardThisRaidButton, this.RaidStageItem.GetRewardThisRaid);
        }
        if (_BindTimeOutThisRaid) {
            // Unlike the button bindings, this observes the command itself, so
            // TimeOutThisRaidExecuted runs whoever raised it.
            this.BindCommandExecuted(this.RaidStageItem.TimeOutThisRaid, TimeOutThisRaidExecuted);
        }
    }
    
    /// <summary>
    /// Called when the UserRaid is changed
    /// </summary>
    /// <param name="arg1">UserRaid</param>
    public virtual void UserRaidChanged(RaidStage arg1) {
    }
    
    /// <summary>
    /// Called when the TimeOutThisRaid is executed via a command.
    /// </summary>
    /// <param name="command">
    /// TimeOutThisRaid
    /// </param>
    public virtual void TimeOutThisRaidExecuted(TimeOutThisRaidCommand command) {
    }

    
    public virtual void ExecuteShowInfoThisRaid() {
        this.RaidStageItem.ShowInfoThisRaid.OnNext(new ShowInfoThisRaidCommand(){ Sender = this.RaidStageItem } );
    }
    public virtual void ExecuteStartThisRaid() {
        this.RaidStageItem.StartThisRaid.OnNext(new StartThisRaidCommand(){ Sender = this.RaidStageItem } );
    }
    public virtual void ExecuteShareThisRaid() {
        this.RaidStageItem.ShareThisRaid.OnNext(new ShareThisRaidCommand(){ Sender = this.RaidStageItem } );
    }
    public virtual void ExecuteGetRewardThisRaid() {
        this.RaidStageItem.GetRewardThisRaid.OnNext(new GetRewardThisRaidCommand(){ Sender = this.RaidStageItem } );
    }
    public virtual void ExecuteTimeOutThisRaid() {
        // Raising the command here also reaches TimeOutThisRaidExecuted while that binding is on.
        this.RaidStageItem.TimeOutThisRaid.OnNext(new TimeOutThisRaidCommand(){ Sender = this.RaidStageItem } );
    }
}
