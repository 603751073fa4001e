/*
 * Adds nothing to its generated base except the id-taking constructor.
 */
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
public class MenuBarViewModel : MenuBarViewModelBase {
    #region Constructors
    public MenuBarViewModel(string id) : base (id) {
    }
    #endregion
    #region Public Properties
    #endregion Public Properties
}
