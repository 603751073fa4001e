/*
 * Payload-free uFrame view-model command with an empty body.
 */
using uFrame.MVVM.ViewModels;
public class ReloadDataCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    #region Public Properties
    #endregion Public Properties
}
