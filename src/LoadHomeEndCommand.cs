/*
 * Payload-free command published by HomeManagerViewModelBase.ExecuteLoadHomeEnd through
 * LoadHomeEnd.
 */
using uFrame.MVVM.ViewModels;
public class LoadHomeEndCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    #region Public Properties
    #endregion Public Properties
}
