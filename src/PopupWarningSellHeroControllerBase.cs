/*
 * Controller for the sell-hero warning popup. Initialize runs the inherited common-popup setup,
 * then casts the view model and calls the empty InitializePopupWarningSellHero hook. CreateEmpty
 * supplies a fresh PopupWarningSellHeroViewModel.
 */
using UnityEngine;
public class PopupWarningSellHeroControllerBase : PopupConfirmCommonController {
    public PopupWarningSellHeroControllerBase() : 
            base() {
    }
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        // The cast throws if Initialize receives a view model of any other type.
        this.InitializePopupWarningSellHero(((PopupWarningSellHeroViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new PopupWarningSellHeroViewModel(string.Empty);
    }
    
    public virtual void InitializePopupWarningSellHero(PopupWarningSellHeroViewModel viewModel) {
    }
}
