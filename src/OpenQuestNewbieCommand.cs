/*
 * Payload-free uFrame view-model command declaring no fields or behaviour.
 */
using uFrame.MVVM.ViewModels;
public class OpenQuestNewbieCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    #region Public Properties
    #endregion Public Properties
}
