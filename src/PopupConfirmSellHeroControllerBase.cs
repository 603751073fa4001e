/*
 * Controller for the sell-hero confirm popup. Initialize runs the inherited common-popup setup,
 * then casts the view model and calls the empty InitializePopupConfirmSellHero hook. CreateEmpty
 * supplies a fresh PopupConfirmSellHeroViewModel.
 */
using UnityEngine;
public class PopupConfirmSellHeroControllerBase : PopupConfirmCommonController {
    public PopupConfirmSellHeroControllerBase() : 
            base() {
    }
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializePopupConfirmSellHero(((PopupConfirmSellHeroViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new PopupConfirmSellHeroViewModel(string.Empty);
    }
    
    public virtual void InitializePopupConfirmSellHero(PopupConfirmSellHeroViewModel viewModel) {
    }
}
