/*
 * Concrete friend-hero screen view model that only passes its id to the base.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class FriendHeroScreenViewModel : FriendHeroScreenViewModelBase {
    public FriendHeroScreenViewModel(string id) : 
            base(id) {
    }
}
