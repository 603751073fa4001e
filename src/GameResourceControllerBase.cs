using System;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;


/// <summary>
/// Base controller that wires the game resource view model's commands to overridable handlers.
/// </summary>
public class GameResourceControllerBase : uFrame.MVVM.Controller {
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeGameResource(((GameResourceViewModel)(viewModel)));
    }
    
    /// <summary>
    /// Create an empty viewmodel, helpful for data bindings and creating items inside of collections
    /// </summary>
    /// <returns>Empty view model</returns>
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        // An empty identifier gives a fresh view model, used when items are created inside
        // collections.
        return new GameResourceViewModel(string.Empty);
    }
    
    public virtual void InitializeGameResource(GameResourceViewModel viewModel) {
        // Assigning Action routes each command's execution to this controller; a command left
        // unassigned here has no handler.
        viewModel.SelectThisResource.Action = this.SelectThisResourceHandler;
        viewModel.ReloadGameResourceView.Action = this.ReloadGameResourceViewHandler;
    }

	/// <summary>
	/// SelectThisResource Command Handler
	/// </summary>
    public virtual void SelectThisResource(GameResourceViewModel viewModel) {
    }

	/// <summary>
	/// ReloadGameResourceView Command Handler
	/// </summary>
    public virtual void ReloadGameResourceView(GameResourceViewModel viewModel) {
    }
    
    public virtual void SelectThisResourceHandler(SelectThisResourceCommand command) {
        // Invokes the ViewModel Instance Method
        this.SelectThisResource((command.Sender as GameResourceViewModel));
    }
    
    public virtual void ReloadGameResourceViewHandler(ReloadGameResourceViewCommand command) {
        // Invokes the ViewModel Instance Method
        this.ReloadGameResourceView((command.Sender as GameResourceViewModel));
    }
}
