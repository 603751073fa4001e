/*
 * Controller for the hero-box sort popup. Initialize runs the inherited common-popup setup, then
 * casts the view model and calls the empty InitializePopupSortHeroBox hook. CreateEmpty supplies a
 * fresh PopupSortHeroBoxViewModel.
 */
using UnityEngine;
public class PopupSortHeroBoxControllerBase : PopupConfirmCommonController {
    public PopupSortHeroBoxControllerBase() : 
            base() {
    }
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializePopupSortHeroBox(((PopupSortHeroBoxViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new PopupSortHeroBoxViewModel(string.Empty);
    }
    
    public virtual void InitializePopupSortHeroBox(PopupSortHeroBoxViewModel viewModel) {
    }
}
