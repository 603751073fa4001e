/*
 * Unity view base for a raid intro screen. It seeds a RaidIntroViewModel with a RaidStage chosen
 * in the inspector and forwards stage changes to RaidStageChanged. It also subscribes matching
 * hooks to the ShareRaid and NoShareRaid command signals. The Execute methods publish those two
 * commands with the model as the sender.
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
public class RaidIntroViewBase : ViewBase {
    
    /// <summary>
    /// Seed for the model's RaidStage, copied once in InitializeViewModel.
    /// </summary>
    [UFGroup("View Model Properties")]
    [SerializeField()]
    [HideInInspector()]
    public RaidStage _RaidStage;
    
    [SerializeField()]
    [FormerlySerializedAs("_RaidStageonlyWhenChanged")]
    [UFGroup("RaidStage")]
    [HideInInspector()]
    protected System.Boolean _RaidStageOnlyWhenChanged = false;
    
    /// <summary>
    /// Controls only the executed-callback subscription; ExecuteNoShareRaid still publishes the
    /// command when this is false.
    /// </summary>
    [HideInInspector()]
    [UFToggleGroup("NoShareRaid")]
    public System.Boolean _BindNoShareRaid = true;
    
    [HideInInspector()]
    [UFToggleGroup("RaidStage")]
    public System.Boolean _BindRaidStage = true;
    
    [HideInInspector()]
    [UFToggleGroup("ShareRaid")]
    public System.Boolean _BindShareRaid = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType {
        get {
            return typeof(RaidIntroViewModel);
        }
    }
    
    public RaidIntroViewModel RaidIntro {
        get {
            return (RaidIntroViewModel)ViewModelObject;
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var casted = (RaidIntroViewModel)model;
        casted.RaidStage = this._RaidStage;
    }
    
    /// <summary>
    /// Binds the view model to the current view.  This method is called by the view manager automatically.
    ///             If overriden, the base method must be called.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (_BindNoShareRaid) {
            // Subscribes NoShareRaidExecuted to the model's NoShareRaid signal, which is the same
            // signal ExecuteNoShareRaid publishes to.
            this.BindCommandExecuted(RaidIntro.NoShareRaid, NoShareRaidExecuted);
        }
        if (_BindRaidStage) {
            this.BindProperty(RaidIntro.RaidStageProperty, RaidStageChanged, _RaidStageOnlyWhenChanged);
        }
        if (_BindShareRaid) {
            this.BindCommandExecuted(RaidIntro.ShareRaid, ShareRaidExecuted);
        }
    }
    
    /// <summary>
    /// Empty hook; a subclass overrides it to react to the command object it receives.
    /// </summary>
    public virtual void NoShareRaidExecuted(NoShareRaidCommand command) {
    }
    
    public virtual void RaidStageChanged(RaidStage arg1) {
    }
    
    public virtual void ShareRaidExecuted(ShareRaidCommand command) {
    }
    
    /// <summary>
    /// Sets Sender to this view's model, so a handler can tell which intro the choice came from.
    /// </summary>
    public virtual void ExecuteNoShareRaid() {
        RaidIntro.NoShareRaid.OnNext(new NoShareRaidCommand() {
                    Sender = RaidIntro});
    }
    
    public virtual void ExecuteShareRaid() {
        RaidIntro.ShareRaid.OnNext(new ShareRaidCommand() {
                    Sender = RaidIntro});
    }
}
