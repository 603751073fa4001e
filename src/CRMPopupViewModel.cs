/*
 * Adds nothing to its generated base except the id-taking constructor.
 */
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
public class CRMPopupViewModel : CRMPopupViewModelBase {
    #region Constructors
    public CRMPopupViewModel(string id) : base (id) {
    }
    #endregion
    #region Public Properties
    #endregion Public Properties
}
