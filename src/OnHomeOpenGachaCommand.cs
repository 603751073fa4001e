/*
 * Payload-free command published by HomePageViewModelBase.ExecuteOnHomeOpenGacha.
 */
using uFrame.MVVM.ViewModels;
public class OnHomeOpenGachaCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    #region Public Properties
    #endregion Public Properties
}
