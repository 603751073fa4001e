/*
 * Base controller for the heroes review popup. Initialize casts to PopupHeroesReviewViewModel and
 * binds three commands: PlayReview, ClosePopupHeroesReview and LoadAllHero. Each handler forwards
 * only the sender to a virtual method that is empty here.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class PopupHeroesReviewControllerBase : uFrame.MVVM.Controller {
    
    public PopupHeroesReviewControllerBase() {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        // This is a direct cast, so a view model of another type throws before the commands are
        // bound.
        this.InitializePopupHeroesReview(((PopupHeroesReviewViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new PopupHeroesReviewViewModel(string.Empty);
    }
    
    public virtual void InitializePopupHeroesReview(PopupHeroesReviewViewModel viewModel) {
        // Assigning Action replaces any handler these commands held before.
        viewModel.PlayReview.Action = new System.Action<PlayReviewCommand>(this.PlayReviewHandler);
        viewModel.ClosePopupHeroesReview.Action = new System.Action<ClosePopupHeroesReviewCommand>(this.ClosePopupHeroesReviewHandler);
        viewModel.LoadAllHero.Action = new System.Action<LoadAllHeroCommand>(this.LoadAllHeroHandler);
        

    }
    
    public virtual void PlayReview(PopupHeroesReviewViewModel viewModel) {
    }
    
    public virtual void ClosePopupHeroesReview(PopupHeroesReviewViewModel viewModel) {
    }
    
    public virtual void LoadAllHero(PopupHeroesReviewViewModel viewModel) {
    }
    
    public virtual void PlayReviewHandler(PlayReviewCommand command) {
        // The sender is cast with 'as', so any other type reaches PlayReview as null. The close
        // and load-all handlers behave the same way.
        this.PlayReview((command.Sender as PopupHeroesReviewViewModel));
    }
    
    public virtual void ClosePopupHeroesReviewHandler(ClosePopupHeroesReviewCommand command) {
        this.ClosePopupHeroesReview((command.Sender as PopupHeroesReviewViewModel));
    }
    
    public virtual void LoadAllHeroHandler(LoadAllHeroCommand command) {
        this.LoadAllHero((command.Sender as PopupHeroesReviewViewModel));
    }
}
