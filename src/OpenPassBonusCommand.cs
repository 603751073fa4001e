/*
 * Payload-free uFrame view-model command; its type alone carries the meaning.
 */
using uFrame.MVVM.ViewModels;
public class OpenPassBonusCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    #region Public Properties
    #endregion Public Properties
}
