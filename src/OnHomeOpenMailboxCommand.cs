/*
 * Payload-free command published by HomePageViewModelBase.ExecuteOnHomeOpenMailbox.
 */
using uFrame.MVVM.ViewModels;
public class OnHomeOpenMailboxCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    #region Public Properties
    #endregion Public Properties
}
