/*
 * Concrete friend-hero view model that only forwards its id to the base.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class FriendHeroViewModel : FriendHeroViewModelBase {
    public FriendHeroViewModel(string id) : 
            base(id) {
    }
}
