/*
 * Payload-free command published by HomeManagerViewModelBase.ExecuteUnLoadHome through UnLoadHome.
 */
using uFrame.MVVM.ViewModels;
public class UnLoadHomeCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    #region Public Properties
    #endregion Public Properties
}
