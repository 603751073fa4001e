using System;using uFrame.MVVM;using uFrame.MVVM.ViewModels;using UnityEngine;

/// <summary>
/// Generated base for the settings popup controller; it routes the popup's ten commands to virtual
/// methods that do nothing until overridden.
/// </summary>
public class SettingPopupControllerBase : uFrame.MVVM.Controller {
		
    public SettingPopupControllerBase() {
        
    }
    
    /// <summary> 
    /// Casts the viewModel parameter and calls InitializeSettingPopup()
    /// </summary>
    public override void Initialize (uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        // The base initialization runs first so the view model is ready before its commands are
        // bound.
        base.Initialize(viewModel);
        // This is a direct cast, so any other view model type throws here.
        InitializeSettingPopup(((SettingPopupViewModel)(viewModel)));
    }
    
    /// <summary>
    /// Builds a blank popup view model with an empty identifier.
    /// </summary>
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty () {
        return new SettingPopupViewModel(string.Empty);
    }
    
    
    /// <summary> 
    /// Maps properties and commands to their handlers.
    /// </summary>
    public virtual void InitializeSettingPopup (SettingPopupViewModel viewModel) {
        // Each command's Action is overwritten, so rebinding after this call replaces these
        // handlers.
        viewModel.OnShow.Action = this.OnShowHandler;
        viewModel.ShowPolicy.Action = this.ShowPolicyHandler;
        viewModel.IncreaseSoundVolume.Action = this.IncreaseSoundVolumeHandler;
        viewModel.ShowTerm.Action = this.ShowTermHandler;
        viewModel.DecreaseSoundVolume.Action = this.DecreaseSoundVolumeHandler;
        viewModel.Close.Action = this.CloseHandler;
        viewModel.IncreaseMusicVolume.Action = this.IncreaseMusicVolumeHandler;
        viewModel.CopyUserId.Action = this.CopyUserIdHandler;
        viewModel.ShowFund.Action = this.ShowFundHandler;
        viewModel.DecreaseMusicVolume.Action = this.DecreaseMusicVolumeHandler;
    }
    
    /// <summary>
    /// The volume, copy and link hooks below are empty here; the matching Increase and Decrease
    /// pairs are bound separately, so each direction needs its own override.
    /// </summary>
    public virtual void OnShow (SettingPopupViewModel viewModel) {
    }
    
    public virtual void ShowPolicy (SettingPopupViewModel viewModel) {
    }
    
    public virtual void IncreaseSoundVolume (SettingPopupViewModel viewModel) {
    }
    
    public virtual void ShowTerm (SettingPopupViewModel viewModel) {
    }
    
    public virtual void DecreaseSoundVolume (SettingPopupViewModel viewModel) {
    }
    
    public virtual void Close (SettingPopupViewModel viewModel) {
    }
    
    public virtual void IncreaseMusicVolume (SettingPopupViewModel viewModel) {
    }
    
    public virtual void CopyUserId (SettingPopupViewModel viewModel) {
    }
    
    public virtual void ShowFund (SettingPopupViewModel viewModel) {
    }
    
    public virtual void DecreaseMusicVolume (SettingPopupViewModel viewModel) {
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as SettingPopupViewModel, and
    /// calls OnShow()
    /// </summary>
    public virtual void OnShowHandler (OnShowCommand command) {
        // The "as" cast gives null for a sender of another type; the overrides must handle that
        // case.
        this.OnShow((command.Sender as SettingPopupViewModel));
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as SettingPopupViewModel, and
    /// calls ShowPolicy()
    /// </summary>
    public virtual void ShowPolicyHandler (ShowPolicyCommand command) {
        this.ShowPolicy((command.Sender as SettingPopupViewModel));
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as SettingPopupViewModel, and
    /// calls IncreaseSoundVolume()
    /// </summary>
    public virtual void IncreaseSoundVolumeHandler (IncreaseSoundVolumeCommand command) {
        this.IncreaseSoundVolume((command.Sender as SettingPopupViewModel));
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as SettingPopupViewModel, and
    /// calls ShowTerm()
    /// </summary>
    public virtual void ShowTermHandler (ShowTermCommand command) {
        this.ShowTerm((command.Sender as SettingPopupViewModel));
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as SettingPopupViewModel, and
    /// calls DecreaseSoundVolume()
    /// </summary>
    public virtual void DecreaseSoundVolumeHandler (DecreaseSoundVolumeCommand command) {
        this.DecreaseSoundVolume((command.Sender as SettingPopupViewModel));
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as SettingPopupViewModel, and
    /// calls Close()
    /// </summary>
    public virtual void CloseHandler (CloseCommand command) {
        this.Close((command.Sender as SettingPopupViewModel));
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as SettingPopupViewModel, and
    /// calls IncreaseMusicVolume()
    /// </summary>
    public virtual void IncreaseMusicVolumeHandler (IncreaseMusicVolumeCommand command) {
        this.IncreaseMusicVolume((command.Sender as SettingPopupViewModel));
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as SettingPopupViewModel, and
    /// calls CopyUserId()
    /// </summary>
    public virtual void CopyUserIdHandler (CopyUserIdCommand command) {
        this.CopyUserId((command.Sender as SettingPopupViewModel));
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as SettingPopupViewModel, and
    /// calls ShowFund()
    /// </summary>
    public virtual void ShowFundHandler (ShowFundCommand command) {
        this.ShowFund((command.Sender as SettingPopupViewModel));
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as SettingPopupViewModel, and
    /// calls DecreaseMusicVolume()
    /// </summary>
    public virtual void DecreaseMusicVolumeHandler (DecreaseMusicVolumeCommand command) {
        this.DecreaseMusicVolume((command.Sender as SettingPopupViewModel));
    }
}
