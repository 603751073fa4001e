/*
 * Concrete popup view model adding a plain, non-observable IsAccept field to its base.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class EditProfilePopupViewModel : EditProfilePopupViewModelBase {
    public bool IsAccept;

    public EditProfilePopupViewModel(string id) : 
            base(id) {
    }
}
