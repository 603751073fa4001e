/*
 * Payload-free command published by HomeManagerViewModelBase.ExecuteUnloadHomeDone through
 * UnloadHomeDone.
 */
using uFrame.MVVM.ViewModels;
public class UnloadHomeDoneCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    #region Public Properties
    #endregion Public Properties
}
