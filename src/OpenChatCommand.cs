/*
 * Payload-free uFrame view-model command with no fields of its own.
 */
using uFrame.MVVM.ViewModels;
public class OpenChatCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    #region Public Properties
    #endregion Public Properties
}
