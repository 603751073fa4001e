using System;using uFrame.MVVM;using uFrame.MVVM.ViewModels;using UnityEngine;

/// <summary>
/// Generated base for the web view popup; only Close is bound.
/// </summary>
public class WebViewPopupControllerBase : uFrame.MVVM.Controller {
		
    public WebViewPopupControllerBase() {
        
    }
    
    /// <summary> 
    /// Casts the viewModel parameter and calls InitializeWebViewPopup()
    /// </summary>
    public override void Initialize (uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // This is a direct cast, so a mismatched view model throws here.
        InitializeWebViewPopup(((WebViewPopupViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty () {
        return new WebViewPopupViewModel(string.Empty);
    }
    
    
    /// <summary> 
    /// Maps properties and commands to their handlers.
    /// </summary>
    public virtual void InitializeWebViewPopup (WebViewPopupViewModel viewModel) {
        // The command is bound after base initialization so the view model is ready first.
        viewModel.Close.Action = this.CloseHandler;
    }
    
    public virtual void Close (WebViewPopupViewModel viewModel) {
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as WebViewPopupViewModel, and
    /// calls Close()
    /// </summary>
    public virtual void CloseHandler (CloseCommand command) {
        this.Close((command.Sender as WebViewPopupViewModel));
    }
}
