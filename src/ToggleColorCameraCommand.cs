/*
 * Command carrying one bool Argument, which HomeManagerViewModelBase.ExecuteToggleColorCamera sets
 * before publishing.
 */
using uFrame.MVVM.ViewModels;
public class ToggleColorCameraCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    bool _Argument;
    public bool Argument {
        get { return _Argument; }
        set { _Argument = value; }
    }
    #region Public Properties
    #endregion Public Properties
}
