/*
 * Payload-free command published by HomeManagerViewModelBase.ExecuteLoadHome through LoadHome.
 */
using uFrame.MVVM.ViewModels;
public class LoadHomeCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    #region Public Properties
    #endregion Public Properties
}
