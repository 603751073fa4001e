/*
 * Extends the generated base with one plain int field, MailTextNum, which raises no change
 * notifications.
 */
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
public class MailTextViewModel : MailTextViewModelBase {
    public int MailTextNum;
    #region Constructors
    public MailTextViewModel(string id) : base (id) {
    }
    #endregion
    #region Public Properties
    #endregion Public Properties
}
