/*
 * Extends the generated popup base with two plain public fields, CRMEvent and IsAttracing, which
 * raise no change notifications.
 */
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
public class CRMDetailPopupViewModel : CRMDetailPopupViewModelBase {
    public MasterCRMEvent CRMEvent;
    public bool IsAttracing;
    #region Constructors
    public CRMDetailPopupViewModel(string id) : base (id) {
    }
    #endregion
    #region Public Properties
    #endregion Public Properties
}
