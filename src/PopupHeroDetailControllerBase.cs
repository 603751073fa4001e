using UnityEngine;
using System;
using uFrame.MVVM.ViewModels;
/// <summary>
/// Controller for the hero detail popup: wires each command on the view model to a virtual handler
/// that subclasses override.
/// </summary>
public class PopupHeroDetailControllerBase : uFrame.MVVM.Controller {
    public PopupHeroDetailControllerBase() : 
            base() {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        // The cast throws on a mismatched view model type, and it runs after base initialization,
        // so command wiring always follows framework setup.
        this.InitializePopupHeroDetail(((PopupHeroDetailViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new PopupHeroDetailViewModel(string.Empty);
    }
    
    public virtual void InitializePopupHeroDetail(PopupHeroDetailViewModel viewModel) {
        // Each command's Action is replaced here, so a subclass that wants its own wiring must
        // override this method rather than assign earlier.
        viewModel.LockHero.Action = new System.Action<LockHeroCommand>(this.LockHeroHandler);
        viewModel.OnReviewHero.Action = new System.Action<OnReviewHeroCommand>(this.OnReviewHeroHandler);
        viewModel.InitPopupCommon.Action = new System.Action<InitPopupCommonCommand>(this.InitPopupCommonHandler);
        viewModel.ClosePopupCommon.Action = new System.Action<ClosePopupCommonCommand>(this.ClosePopupCommonHandler);
        viewModel.OnShowCV.Action = new System.Action<OnShowCVCommand>(this.OnShowCVHandler);
        viewModel.ChangeLeader.Action = new System.Action<ChangeLeaderCommand>(this.ChangeLeaderHandler);
        viewModel.ShowDescription.Action = new System.Action<ShowDescriptionCommand>(this.ShowDescriptionHandler);
        viewModel.RemoveFromDeck.Action = new System.Action<RemoveFromDeckCommand>(this.RemoveFromDeckHandler);
    }
    
    /// <summary>
    /// Publish the OnReviewHero command.
    /// </summary>
    public virtual void OnReviewHero(PopupHeroDetailViewModel viewModel) {
    }
    
    /// <summary>
    /// Publish the OnShowCV command.
    /// </summary>
    public virtual void OnShowCV(PopupHeroDetailViewModel viewModel) {
    }
    
    /// <summary>
    /// Handle the LockHero command.
    /// </summary>
    public virtual void LockHeroHandler(LockHeroCommand command) {
        // The sender is cast with "as", so a sender of another type reaches LockHero as null
        // instead of throwing.
        this.LockHero(command.Sender as PopupHeroDetailViewModel, command);
    }
    
    /// <summary>
    /// Handle the OnReviewHero command.
    /// </summary>
    public virtual void OnReviewHeroHandler(OnReviewHeroCommand command) {
        // Same "as" cast: a sender of another view model type arrives as null, and this command
        // carries no argument.
        this.OnReviewHero(command.Sender as PopupHeroDetailViewModel);
    }
    
    /// <summary>
    /// Handle the InitPopupCommon command.
    /// </summary>
    public virtual void InitPopupCommonHandler(InitPopupCommonCommand command) {
        // Passes the command through so the popup setup can read its fields.
        this.InitPopupCommon(command.Sender as PopupHeroDetailViewModel, command);
    }
    
    /// <summary>
    /// Handle the ClosePopupCommon command.
    /// </summary>
    public virtual void ClosePopupCommonHandler(ClosePopupCommonCommand command) {
        // A null view model is possible here when the sender is of another type.
        this.ClosePopupCommon(command.Sender as PopupHeroDetailViewModel, command);
    }
    
    /// <summary>
    /// Handle the OnShowCV command.
    /// </summary>
    public virtual void OnShowCVHandler(OnShowCVCommand command) {
        // No argument is forwarded for this command, only the sender view model.
        this.OnShowCV(command.Sender as PopupHeroDetailViewModel);
    }
    
    /// <summary>
    /// Handle the ChangeLeader command.
    /// </summary>
    public virtual void ChangeLeaderHandler(ChangeLeaderCommand command) {
        // The leader change itself happens in the overridable ChangeLeader; this handler only
        // routes it.
        this.ChangeLeader(command.Sender as PopupHeroDetailViewModel, command);
    }
    
    /// <summary>
    /// Handle the ShowDescription command.
    /// </summary>
    public virtual void ShowDescriptionHandler(ShowDescriptionCommand command) {
        // A mismatched sender arrives as null, so overrides should handle a null view model.
        this.ShowDescription(command.Sender as PopupHeroDetailViewModel, command);
    }
    
    /// <summary>
    /// Handle the RemoveFromDeck command.
    /// </summary>
    public virtual void RemoveFromDeckHandler(RemoveFromDeckCommand command) {
        // A mismatched sender arrives as null, so overrides should handle a null view model.
        this.RemoveFromDeck(command.Sender as PopupHeroDetailViewModel, command);
    }
    
    /// <summary>
    /// Execute the LockHero command.
    /// </summary>
    /// <param name="viewModel">
    /// The view model.
    /// </param>
    /// <param name="arg">
    /// The argument.
    /// </param>
    public virtual void LockHero(PopupHeroDetailViewModel viewModel, LockHeroCommand arg) {
    }
    
    /// <summary>
    /// Execute the InitPopupCommon command.
    /// </summary>
    /// <param name="viewModel">
    /// The view model.
    /// </param>
    /// <param name="arg">
    /// The argument.
    /// </param>
    public virtual void InitPopupCommon(PopupHeroDetailViewModel viewModel, InitPopupCommonCommand arg) {
    }
    
    /// <summary>
    /// Execute the ClosePopupCommon command.
    /// </summary>
    /// <param name="viewModel">
    /// The view model.
    /// </param>
    /// <param name="arg">
    /// The argument.
    /// </param>
    public virtual void ClosePopupCommon(PopupHeroDetailViewModel viewModel, ClosePopupCommonCommand arg) {
    }
    
    /// <summary>
    /// Execute the ChangeLeader command.
    /// </summary>
    /// <param name="viewModel">
    /// The view model.
    /// </param>
    /// <param name="arg">
    /// The argument.
    /// </param>
    public virtual void ChangeLeader(PopupHeroDetailViewModel viewModel, ChangeLeaderCommand arg) {
    }
    
    /// <summary>
    /// Execute the ShowDescription command.
    /// </summary>
    /// <param name="viewModel">
    /// The view model.
    /// </param>
    /// <param name="arg">
    /// The argument.
    /// </param>
    public virtual void ShowDescription(PopupHeroDetailViewModel viewModel, ShowDescriptionCommand arg) {
    }
    
    /// <summary>
    /// Execute the RemoveFromDeck command.
    /// </summary>
    /// <param name="viewModel">
    /// The view model.
    /// </param>
    /// <param name="arg">
    /// The argument.
    /// </param>
    public virtual void RemoveFromDeck(PopupHeroDetailViewModel viewModel, RemoveFromDeckCommand arg) {
    }
}
