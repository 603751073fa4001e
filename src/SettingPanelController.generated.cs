using System;using uFrame.MVVM;using uFrame.MVVM.ViewModels;using UnityEngine;

/// <summary>
/// Generated base for the settings panel controller; subclasses override the empty virtual methods
/// below to give each command its behaviour.
/// </summary>
public class SettingPanelControllerBase : uFrame.MVVM.Controller {
		
    public SettingPanelControllerBase() {
        
    }
    
    /// <summary> 
    /// Casts the viewModel parameter and calls InitializeSettingPanel()
    /// </summary>
    public override void Initialize (uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        // The base initialization runs before the commands are wired, so the view model is set up
        // before any handler is attached.
        base.Initialize(viewModel);
        // This is a direct cast, so a view model of any other type throws InvalidCastException
        // here.
        InitializeSettingPanel(((SettingPanelViewModel)(viewModel)));
    }
    
    /// <summary>
    /// Builds a blank SettingPanelViewModel with an empty identifier for the framework to fill in.
    /// </summary>
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty () {
        return new SettingPanelViewModel(string.Empty);
    }
    
    
    /// <summary> 
    /// Maps properties and commands to their handlers.
    /// </summary>
    public virtual void InitializeSettingPanel (SettingPanelViewModel viewModel) {
        // Each assignment replaces any earlier action on that command, so an override that assigns
        // after calling base wins.
        viewModel.OpenDocumentary.Action = this.OpenDocumentaryHandler;
        viewModel.OpenDungeonSchedule.Action = this.OpenDungeonScheduleHandler;
        viewModel.Close.Action = this.CloseHandler;
        viewModel.OpenHelp.Action = this.OpenHelpHandler;
        viewModel.OpenSetting.Action = this.OpenSettingHandler;
        viewModel.OnShow.Action = this.OnShowHandler;
        viewModel.OpenLoginReward.Action = this.OpenLoginRewardHandler;
    }
    
    /// <summary>
    /// The command hooks from here down do nothing in the base; an override adds behaviour.
    /// </summary>
    public virtual void OpenDocumentary (SettingPanelViewModel viewModel) {
    }
    
    public virtual void OpenDungeonSchedule (SettingPanelViewModel viewModel) {
    }
    
    public virtual void Close (SettingPanelViewModel viewModel) {
    }
    
    public virtual void OpenHelp (SettingPanelViewModel viewModel) {
    }
    
    public virtual void OpenSetting (SettingPanelViewModel viewModel) {
    }
    
    public virtual void OnShow (SettingPanelViewModel viewModel) {
    }
    
    public virtual void OpenLoginReward (SettingPanelViewModel viewModel) {
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as SettingPanelViewModel, and
    /// calls OpenDocumentary()
    /// </summary>
    public virtual void OpenDocumentaryHandler (OpenDocumentaryCommand command) {
        // The "as" cast yields null when the sender is not a SettingPanelViewModel, and the
        // override then receives null.
        this.OpenDocumentary((command.Sender as SettingPanelViewModel));
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as SettingPanelViewModel, and
    /// calls OpenDungeonSchedule()
    /// </summary>
    public virtual void OpenDungeonScheduleHandler (OpenDungeonScheduleCommand command) {
        this.OpenDungeonSchedule((command.Sender as SettingPanelViewModel));
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as SettingPanelViewModel, and
    /// calls Close()
    /// </summary>
    public virtual void CloseHandler (CloseCommand command) {
        this.Close((command.Sender as SettingPanelViewModel));
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as SettingPanelViewModel, and
    /// calls OpenHelp()
    /// </summary>
    public virtual void OpenHelpHandler (OpenHelpCommand command) {
        this.OpenHelp((command.Sender as SettingPanelViewModel));
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as SettingPanelViewModel, and
    /// calls OpenSetting()
    /// </summary>
    public virtual void OpenSettingHandler (OpenSettingCommand command) {
        this.OpenSetting((command.Sender as SettingPanelViewModel));
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as SettingPanelViewModel, and
    /// calls OnShow()
    /// </summary>
    public virtual void OnShowHandler (OnShowCommand command) {
        this.OnShow((command.Sender as SettingPanelViewModel));
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as SettingPanelViewModel, and
    /// calls OpenLoginReward()
    /// </summary>
    public virtual void OpenLoginRewardHandler (OpenLoginRewardCommand command) {
        this.OpenLoginReward((command.Sender as SettingPanelViewModel));
    }
}
