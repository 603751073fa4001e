using System;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;


/// <summary>
/// Base controller for the common review effect screen, routing reload and home commands to
/// overridable methods.
/// </summary>
public class ReviewCommonEffectControllerBase : uFrame.MVVM.Controller {
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeReviewCommonEffect(((ReviewCommonEffectViewModel)(viewModel)));
    }
    
    /// <summary>
    /// Create an empty viewmodel, helpful for data bindings and creating items inside of collections
    /// </summary>
    /// <returns>Empty view model</returns>
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new ReviewCommonEffectViewModel(string.Empty);
    }
    
    public virtual void InitializeReviewCommonEffect(ReviewCommonEffectViewModel viewModel) {
        // Both actions must be set during initialization; executing either command before this has
        // no handler to call.
        viewModel.ReloadReviewCommonEffect.Action = this.ReloadReviewCommonEffectHandler;
        viewModel.CommonEffectToHome.Action = this.CommonEffectToHomeHandler;
    }

	/// <summary>
	/// ReloadReviewCommonEffect Command Handler
	/// </summary>
    public virtual void ReloadReviewCommonEffect(ReviewCommonEffectViewModel viewModel) {
    }

	/// <summary>
	/// CommonEffectToHome Command Handler
	/// </summary>
    public virtual void CommonEffectToHome(ReviewCommonEffectViewModel viewModel) {
    }
    
    public virtual void ReloadReviewCommonEffectHandler(ReloadReviewCommonEffectCommand command) {
        // Invokes the ViewModel Instance Method
        this.ReloadReviewCommonEffect((command.Sender as ReviewCommonEffectViewModel));
    }
    
    public virtual void CommonEffectToHomeHandler(CommonEffectToHomeCommand command) {
        // Invokes the ViewModel Instance Method
        this.CommonEffectToHome((command.Sender as ReviewCommonEffectViewModel));
    }
}
