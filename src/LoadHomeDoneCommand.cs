/*
 * Payload-free command published by HomeManagerViewModelBase.ExecuteLoadHomeDone through
 * LoadHomeDone.
 */
using uFrame.MVVM.ViewModels;
public class LoadHomeDoneCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    #region Public Properties
    #endregion Public Properties
}
